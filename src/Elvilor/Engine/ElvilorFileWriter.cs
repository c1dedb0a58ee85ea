/*
 * Writes a byte array to a file synchronously, creating the parent folder when needed, and calls
 * the success or error callback before Wait returns.
 */
using System.IO;
using System;

namespace Elvilor.Engine
{
    public class ElvilorFileWriter : ElvilorAbstractFileWriter
    {
        private OnFileWriterError m_error;
        private OnFileWriter m_success;
        private byte[] m_data;
        private string m_file;

        /// <summary>
        /// Every argument may be left out. The data and callbacks have setters, but the file path
        /// can only be given here.
        /// </summary>
        public ElvilorFileWriter(string file = null, byte[] data = null, OnFileWriterError err = null, OnFileWriter success = null)
        {
            m_file = file;
            m_data = data;
            m_error = err;
            m_success = success;
        }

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
            try
            {
                // Any exception goes to the error callback as ERROR. That includes a null path or
                // an exception thrown inside the success callback.
                DirectoryInfo directoryInfo = new DirectoryInfo(m_file);
                if (!Directory.Exists(directoryInfo.Parent.FullName))
                {
                    Directory.CreateDirectory(directoryInfo.Parent.FullName);
                }
                File.WriteAllBytes(m_file, m_data);
                if (m_success != null)
                {
                    m_success(this);
                }
            }
            catch (Exception)
            {
                if (m_error != null)
                {
                    m_error(this, ElvilorFileWriterErrorTpye.ERROR);
                }
            }
        }
    }
}
