/*
 * Reads a whole file synchronously and reports on the calling thread. The reader callback gets the
 * bytes; the error callback gets ERROR_NOT_EXIST for a missing file or ERROR for any exception.
 */
using System.IO;
using System;

namespace Elvilor.Engine
{
    public class ElvilorFileReader : ElvilorAbstractFileReader
    {
        private OnFileReader m_on_reader;
        private OnFileReaderError m_on_error;
        private OnFileReaderProgress m_on_progress;
        /// <summary>
        /// Null until the first successful Read.
        /// </summary>
        public byte[] m_data;
        public string m_file;

        public ElvilorFileReader(string file, OnFileReader reader = null, OnFileReaderError err = null, OnFileReaderProgress progress = null)
        {
            m_data = null;
            m_file = file;
            m_on_reader = reader;
            m_on_error = err;
            m_on_progress = progress;
        }

        public byte[] GetData()
        {
            return m_data;
        }

        public string GetFile()
        {
            return m_file;
        }

        public void SetOnReader(OnFileReader reader)
        {
            m_on_reader = reader;
        }

        public void SetOnError(OnFileReaderError error)
        {
            m_on_error = error;
        }

        public void SetOnProgress(OnFileReaderProgress progress)
        {
            m_on_progress = progress;
        }

        /// <summary>
        /// Replaces all three callbacks at once, so an omitted one becomes null instead of keeping
        /// its old value.
        /// </summary>
        public void SetFile(string file, OnFileReader reader = null, OnFileReaderError err = null, OnFileReaderProgress progress = null)
        {
            m_file = file;
            m_on_reader = reader;
            m_on_error = err;
            m_on_progress = progress;
        }

        /// <summary>
        /// An exception thrown inside the reader callback is caught here as well and reported to
        /// the error callback as ERROR.
        /// </summary>
        public void Read()
        {
            try
            {
                if (File.Exists(m_file))
                {
                    m_data = File.ReadAllBytes(m_file);
                    if (m_on_reader != null)
                    {
                        m_on_reader(this, m_data);
                    }
                }
                else
                {
                    if (m_on_error != null)
                    {
                        m_on_error(this, ElvilorFileReaderErrorTpye.ERROR_NOT_EXIST);
                    }
                }
            }
            catch (Exception)
            {
                if (m_on_error != null)
                {
                    m_on_error(this, ElvilorFileReaderErrorTpye.ERROR);
                }
            }
        }
    }
}
