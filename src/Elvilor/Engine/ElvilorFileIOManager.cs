/*
 * Runs file reads and writes on thread-pool threads and hands their results back through
 * coroutines. Read and Wait each wrap a request in a private item, add it to a pending list and
 * queue a worker (ReadThread or LoadThread). The worker does the blocking file call and then sets
 * flags on the item. When the list goes from empty to one entry, a polling coroutine (ReadRun or
 * WaitRun) starts. It checks the flags once per fixed update, fires the matching callback for
 * finished items, removes them, and exits once the list is empty. Delete works synchronously and
 * reports through its own callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Elvilor.Engine
{
    public class ElvilorFileIOManager : ElvilorAbstractFileIOManager
    {
        /// <summary>
        /// Record for one read, shared between the worker thread and the polling coroutine. The
        /// worker fills m_data and the flags; the coroutine reads them only after m_isDone is set.
        /// The item itself is the reader passed to the callbacks.
        /// </summary>
        private class ReadItem : ElvilorAbstractFileReader
        {
            public OnFileReader m_loader;
            public OnFileReaderError m_error;
            public OnFileReaderProgress m_progress;

            public byte[] m_data;
            public string m_file;

            /// <summary>
            /// Set by the worker in every branch, once the other flags and m_data have their final
            /// values. ReadRun treats it as the signal that the result is ready.
            /// </summary>
            public bool m_isDone;
            public bool m_isNofile;
            public bool m_isReadError;

            public void SetOnReader(OnFileReader reader)
            {
                m_loader = reader;
            }

            public void SetOnError(OnFileReaderError error)
            {
                m_error = error;
            }

            public void SetOnProgress(OnFileReaderProgress progress)
            {
                m_progress = progress;
            }

            public byte[] GetData()
            {
                return m_data;
            }

            public void SetFile(string file, OnFileReader loader = null, OnFileReaderError err = null, OnFileReaderProgress progress = null)
            {
                m_file = file;
                m_loader = loader;
                m_error = err;
                m_progress = progress;
            }

            public void Read()
            {
            }

            public string GetFile()
            {
                return m_file;
            }
        }

        /// <summary>
        /// Record for one write. LoadThread sets m_isSaveError and then m_isDone, and WaitRun reads
        /// them to choose between m_error and m_success.
        /// </summary>
        private class WaitItem : ElvilorAbstractFileWriter
        {
            public OnFileWriterError m_error;
            public OnFileWriter m_success;

            public byte[] m_data;
            public string m_file;

            public bool m_isDone;
            public bool m_isSaveError;

            public void SetData(byte[] data)
            {
                m_data = data;
            }

            public void SetOnSuccess(OnFileWriter success)
            {
                m_success = success;
            }

            public void SetOnError(OnFileWriterError error)
            {
                m_error = error;
            }

            public void Wait()
            {
            }
        }

        /// <summary>
        /// Pending reads. An item stays here from Read until ReadRun has fired its callbacks and
        /// removed it.
        /// </summary>
        private List<ReadItem> m_readItemlist = new List<ReadItem>();

        private List<WaitItem> m_saveItemlist = new List<WaitItem>();

        /// <summary>
        /// Starts an asynchronous read of file. The loader gets the bytes, err gets ERROR_NOT_EXIST
        /// or ERROR, and progress gets 1. All of these run from the coroutine, not from the worker
        /// thread.
        /// </summary>
        public void Read(string file, OnFileReader loader = null, OnFileReaderError err = null, OnFileReaderProgress progress = null)
        {
            ReadItem readItem = new ReadItem();
            readItem.m_file = file;
            readItem.m_isDone = false;
            readItem.m_isNofile = false;
            readItem.m_isReadError = false;
            readItem.m_loader = loader;
            readItem.m_error = err;
            readItem.m_progress = progress;
            m_readItemlist.Add(readItem);
            // Results are only picked up at a later fixed update. A worker that finishes before
            // the coroutine starts is still seen, because its flags stay set on the item.
            ThreadPool.QueueUserWorkItem(ReadThread, readItem);
            // A count of 1 means the list was empty before this call, which is when ReadRun has
            // exited. Otherwise the loop already running picks this item up too, so one coroutine
            // serves all pending reads.
            if (m_readItemlist.Count <= 1)
            {
                ElviLorThread.Start(ReadRun());
            }
        }

        private IEnumerator ReadRun()
        {
            while (m_readItemlist.Count >= 1)
            {
                yield return new WaitForFixedUpdate();
                // Walks backwards so that RemoveAt(i) does not shift the items still to be
                // visited.
                for (int i = m_readItemlist.Count - 1; i >= 0; i--)
                {
                    ReadItem readItem = m_readItemlist[i];
                    if (readItem.m_isDone)
                    {
                        // A missing file is checked before a read error. Only when neither flag is
                        // set are the bytes passed to the loader.
                        if (readItem.m_isNofile)
                        {
                            if (readItem.m_error != null)
                            {
                                readItem.m_error(readItem, ElvilorFileReaderErrorTpye.ERROR_NOT_EXIST);
                            }
                        }
                        else if (readItem.m_isReadError)
                        {
                            if (readItem.m_error != null)
                            {
                                readItem.m_error(readItem, ElvilorFileReaderErrorTpye.ERROR);
                            }
                        }
                        else
                        {
                            if (readItem.m_loader != null)
                            {
                                readItem.m_loader(readItem, readItem.m_data);
                            }
                        }
                        // Progress is reported only as a final 1, for every finished item, whether
                        // it succeeded or failed.
                        if (readItem.m_progress != null)
                        {
                            readItem.m_progress(readItem, 1f);
                        }
                        m_readItemlist.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Worker body on a pool thread. An exception from ReadAllBytes is caught, so the item is
        /// marked done on every path and ReadRun can retire it.
        /// </summary>
        private void ReadThread(object state)
        {
            ReadItem readItem = (ReadItem)state;
            if (File.Exists(readItem.m_file))
            {
                try
                {
                    readItem.m_data = File.ReadAllBytes(readItem.m_file);
                    readItem.m_isDone = true;
                }
                catch (System.Exception)
                {
                    readItem.m_isDone = true;
                    readItem.m_isReadError = true;
                }
            }
            else
            {
                readItem.m_isDone = true;
                readItem.m_isNofile = true;
            }
        }

        /// <summary>
        /// Asynchronous write of data to localFile, creating its folder first. err or success is
        /// called from WaitRun after the worker finishes.
        /// </summary>
        public void Wait(string localFile, byte[] data, OnFileWriterError err = null, OnFileWriter success = null)
        {
            WaitItem waitItem = new WaitItem();
            waitItem.m_data = data;
            waitItem.m_file = localFile;
            waitItem.m_isDone = false;
            waitItem.m_isSaveError = false;
            waitItem.m_error = err;
            waitItem.m_success = success;
            m_saveItemlist.Add(waitItem);
            ThreadPool.QueueUserWorkItem(LoadThread, waitItem);
            // Same rule as in Read: only the call that makes the list non-empty starts WaitRun.
            if (m_saveItemlist.Count <= 1)
            {
                ElviLorThread.Start(WaitRun());
            }
        }

        private IEnumerator WaitRun()
        {
            while (m_saveItemlist.Count >= 1)
            {
                yield return new WaitForFixedUpdate();
                for (int i = m_saveItemlist.Count - 1; i >= 0; i--)
                {
                    WaitItem waitItem = m_saveItemlist[i];
                    if (waitItem.m_isDone)
                    {
                        if (waitItem.m_isSaveError)
                        {
                            if (waitItem.m_error != null)
                            {
                                waitItem.m_error(waitItem, ElvilorFileWriterErrorTpye.ERROR);
                            }
                        }
                        else
                        {
                            if (waitItem.m_success != null)
                            {
                                waitItem.m_success(waitItem);
                            }
                        }
                        m_saveItemlist.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Worker body for a write. m_isDone is set after the try/catch, so a failed write is
        /// marked done and reported as well.
        /// </summary>
        private void LoadThread(object state)
        {
            WaitItem waitItem = (WaitItem)state;
            // The DirectoryInfo is built on the file path itself so that Parent yields the
            // containing folder; for a/b/c.bin, Parent is a/b.
            DirectoryInfo directoryInfo = new DirectoryInfo(waitItem.m_file);
            // A folder that cannot be made is a failed write too.
            try
            {
                if (!Directory.Exists(directoryInfo.Parent.FullName))
                {
                    Directory.CreateDirectory(directoryInfo.Parent.FullName);
                }
                File.WriteAllBytes(waitItem.m_file, waitItem.m_data);
            }
            catch (System.Exception)
            {
                waitItem.m_isSaveError = true;
            }
            waitItem.m_isDone = true;
        }

        /// <summary>
        /// Deletes synchronously and calls succ or err before returning. Any exception goes to err
        /// with ERROR, including the one File.GetAttributes throws for a path that does not exist.
        /// </summary>
        public void Delete(string path, System.Action<string> succ = null, System.Action<string, ElvilorFileDeleteErrorTpye> err = null)
        {
            try
            {
                FileAttributes fileAttributes = File.GetAttributes(path);
                if (fileAttributes == FileAttributes.Directory)
                {
                    // The true argument makes Directory.Delete remove the folder together with
                    // everything inside it.
                    Directory.Delete(path, true);
                }
                else
                {
                    File.Delete(path);
                }

                if (succ != null)
                {
                    succ(path);
                }
            }
            catch (System.Exception)
            {
                if (err != null)
                {
                    err(path, ElvilorFileDeleteErrorTpye.ERROR);
                }
            }
        }
    }
}
