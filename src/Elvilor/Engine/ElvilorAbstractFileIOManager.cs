using System;
using UnityEngine;
 
namespace Elvilor.Engine
{
	public interface ElvilorAbstractFileIOManager
	{
        /// <summary>
        /// All three callbacks are optional and default to null.
        /// </summary>
        void Read(string file,OnFileReader loader=null,OnFileReaderError err=null,OnFileReaderProgress progress=null); 		
		void Wait(string localFile, byte[] data, OnFileWriterError err = null, OnFileWriter success = null);
		/// <summary>
		/// Both callbacks are optional; the error callback also receives an
		/// ElvilorFileDeleteErrorTpye.
		/// </summary>
		void Delete(string path , Action<string> succ= null, Action<string,ElvilorFileDeleteErrorTpye> err = null);
    }
}
