/*
 * Downloads every xml and dat file listed in a JSON dataset group and signals once all of them
 * have finished. The constructor creates a Key_Img for each key present, points its completed
 * callback at OnCompleted and hands it to GeneralResourceLoader. OnCompleted records the local
 * path of each successful xml and counts m_iTotalLoadCount down, invoking m_evtAllCompleted when
 * it reaches zero. GetXMLFilenames then returns the recorded paths.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Elvilor;
using Elvilor.Engine;

namespace Elvilor.Camera
{
    public class LocalRecoDataSetLoader
    {
        public struct DatasetEntry
        {
            public Key_Img m_keyXML;
            public Key_Img m_keyDAT;
        };
        
        private List<string> m_listXMLPaths;
        private List<DatasetEntry> m_listDatasetLoader;
        
        private int m_iTotalLoadCount;
        private Action m_evtAllCompleted;

        public LocalRecoDataSetLoader(LitJson.JsonData jsDatasetGrp, Action callbackAllCompleted)
        {
            m_evtAllCompleted = callbackAllCompleted;
                
            m_listDatasetLoader = new List<DatasetEntry>();
            
            // Two downloads, the xml and the dat, are expected per entry, so 3 entries give a
            // count of 6. An entry missing either key lowers the count by one per missing file.
            m_iTotalLoadCount = jsDatasetGrp.Count * 2;
            for (int i = 0; i < jsDatasetGrp.Count; ++i) {
                LitJson.JsonData jdDatasetEntry = jsDatasetGrp[i];
                
                DatasetEntry entry = new DatasetEntry();
                if (jdDatasetEntry.Contains("xml")) {
                    entry.m_keyXML = new Key_Img();
                    entry.m_keyXML.Parser(jdDatasetEntry["xml"]);
                    entry.m_keyXML.completed = OnCompleted;
                    GeneralResourceLoader.Add(entry.m_keyXML);
                }
                else {
                    m_iTotalLoadCount--;
                }
                if (jdDatasetEntry.Contains("dat")) {
                    entry.m_keyDAT = new Key_Img();
                    entry.m_keyDAT.Parser(jdDatasetEntry["dat"]);
                    entry.m_keyDAT.completed = OnCompleted;
                    GeneralResourceLoader.Add(entry.m_keyDAT);
                }
                else {
                    m_iTotalLoadCount--;
                }
                m_listDatasetLoader.Add(entry);
            }
            // Paths are added only for xml downloads that succeed, so the list can stay shorter
            // than its initial capacity.
            m_listXMLPaths = new List<string>(m_listDatasetLoader.Count);
        }
        
        public Action on_all_completed
        {
	        get { return m_evtAllCompleted; }
	        set { m_evtAllCompleted = value; }
        }

        /// <summary>
        /// The scheme is matched anywhere in the string, not only at its start.
        /// </summary>
        private bool IsRemoteURL(string strURL) 
        {
            string substring = "http://";
            int i = strURL.IndexOf(substring);
            return i != -1 || strURL.IndexOf("https://") != -1;
        }
		
		/// <summary>
		/// Runs for every download, xml or dat, whether or not it succeeded. A failed download
		/// still counts down, so the completion callback fires, but it records no path.
		/// </summary>
		private void OnCompleted(WWW www)
		{
			if (www.error==null) {
				string url = www.url;
				
				// Takes everything after the last dot. For example, ".../Targets.XML" yields
				// "XML", which is lowered to "xml". Dat files pass through without being recorded.
				string ext = url.Substring(url.LastIndexOf(".")+1, url.Length - url.LastIndexOf(".")-1);
				ext = ext.ToLower();
				if (ext == "xml") {
					string strLocalFileName;
					if (IsRemoteURL(www.url)) {
						// A remote xml is read from its cached copy, built from the cache base
						// plus the file name ResLoader derives from the URL.
						strLocalFileName = FileCacheManager.BASE_URL + ResLoader.UrltoFile(www.url);
					}
					else {
						strLocalFileName = www.url;
					}
					
					//remove file header
					string substring = "file:///";
					int i = strLocalFileName.IndexOf(substring);
					if (i != -1) {
						strLocalFileName = strLocalFileName.Substring(substring.Length);
					}
					
					m_listXMLPaths.Add(strLocalFileName);
				}
			}
            
			m_iTotalLoadCount--;

			if (m_iTotalLoadCount == 0) {
				if (m_evtAllCompleted != null) {
					m_evtAllCompleted();
				}
			}
		}

        
        /// <summary>
        /// Paths appear in download-completion order, not in dataset order, and the array is a copy
        /// of the list.
        /// </summary>
        public string[] GetXMLFilenames()
        {
            if (m_listXMLPaths != null) {
                return m_listXMLPaths.ToArray();
            }
            
            return null;
        }
    };
}
