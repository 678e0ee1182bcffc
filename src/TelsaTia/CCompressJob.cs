/*
 * Archives XML log files from the Temp\XMLLog folder under the program start path into one zip per
 * host and date in Temp\Backup, then deletes the logs that were archived. StartCompress queues
 * DoCompress on the thread pool. DoCompress parses each name with CheckFileName and groups matches
 * by bracketed host text and date through AddFileInfo. It then zips each group with CompressFiles,
 * records each archive written in m_lstZipFiles, and deletes only the source files whose archive
 * path is in that list. m_ZipFile holds an open archive only inside a CompressFiles call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;

using miroLio;

namespace TelsaTia
{
    public class CCompressJob
    {
        /// <summary>
        /// Log files grouped first by the text between the brackets of the name, then by the
        /// ten-character date; filled by AddFileInfo and read by both loops of DoCompress.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<FileInfo>>> m_DicFileInfo;
        /// <summary>
        /// Archive paths that CompressFiles reported as written in the current run; the delete loop
        /// removes a group's files only when its path is here.
        /// </summary>
        private List<string> m_lstZipFiles;
        /// <summary>
        /// Archive opened inside one CompressFiles call; that method closes it and sets it back to
        /// null before returning.
        /// </summary>
        private ICSharpCode.SharpZipLib.Zip.ZipFile m_ZipFile;
		
        public CCompressJob()
        {
            m_DicFileInfo = new Dictionary<string, Dictionary<string,List<FileInfo>>>();
            m_lstZipFiles = new List<string>();
			m_ZipFile = null;
        }

        /// <summary>
        /// Appends a file to the list for its host and date, creating the inner dictionary and the
        /// list on first use, so m_DicFileInfo never holds an empty list.
        /// </summary>
        private void AddFileInfo(string a_strIP, string a_strDate, FileInfo a_fileInfo)
        {
            Dictionary<string, List<FileInfo>> DicDateInfo = null;
            List<FileInfo> lstFileInfo = null;

            if (m_DicFileInfo.ContainsKey(a_strIP))
            {
                DicDateInfo = m_DicFileInfo[a_strIP];
            }
            else
            {
                DicDateInfo = new Dictionary<string, List<FileInfo>>();
                m_DicFileInfo.Add(a_strIP, DicDateInfo);
            }

            if (DicDateInfo.ContainsKey(a_strDate))
            {
                lstFileInfo = DicDateInfo[a_strDate];
            }
            else
            {
                lstFileInfo = new List<FileInfo>();
                DicDateInfo.Add(a_strDate, lstFileInfo);
            }

            lstFileInfo.Add(a_fileInfo);
        }

        /// <summary>
        /// Queues a compression run on the thread pool and returns true.
        /// </summary>
        public bool StartCompress()
        {
            // DoCompress runs on a pool thread and catches its own exceptions, so the true
            // returned here says nothing about how the run went.
            ThreadPool.QueueUserWorkItem(DoCompress);

            return true;
        }

        /// <summary>
        /// Accepts a name only when it splits on '_' into exactly two parts, the first starting
        /// with '[' and holding a ']' at index 2 or later, and the second having its first space at
        /// index 10. For "[host]_YYYY-MM-DD x.xml", ']' is at index 5, so the IP output is "host",
        /// and the date is the ten characters before the space. A name with a second underscore
        /// gives three parts and is rejected. On rejection both outputs stay empty.
        /// </summary>
        private bool CheckFileName(string strFullName, out string a_strIP, out string a_strDate)
        {
            string strFileName = Path.GetFileName(strFullName);
            string[] arr = strFileName.Split(new char[] { '_' });
            

            int nEndPos = -1;

            a_strIP = a_strDate = String.Empty;

            if (arr.Length != 2)
            {
                return false;
            }
            nEndPos = arr[0].IndexOf(']');
            // Requiring ']' at index 2 or later rules out "[]", so the extracted text has at least
            // one character.
            if ( ((arr[0].IndexOf('[') != 0)) || (nEndPos < 2) )
            {
                return false;
            }
            a_strIP = arr[0].Substring(1, nEndPos - 1);

            nEndPos = arr[1].IndexOf(' ');
            // Ten is the length of a yyyy-MM-dd date, the format DoCompress compares against.
            if (nEndPos != 10)
            {
                return false;
            }
            a_strDate = arr[1].Substring(0, nEndPos);

            return true;
        }

        private void DoCompress(object a_objTemp)
        {            
            string strTempPath = Path.Combine(wsCDefine.PROGRAM_START_PATH, "Temp");
            string strLogPath = Path.Combine(strTempPath, "XMLLog");
            string strBackupPath = Path.Combine(strTempPath, "Backup");

            // Both are cleared, so a second run on the same instance sees only the files it finds.
            m_DicFileInfo.Clear();
            m_lstZipFiles.Clear();
            try
            {
                // Temp is created if absent, but a missing XMLLog folder ends the run with nothing
                // to do; Backup is created only once there is a log folder to read.
                if (!Directory.Exists(strTempPath))
                {
                    Directory.CreateDirectory(strTempPath);
                }

                if (!Directory.Exists(strLogPath))
                {
                    return;
                }
                if (!Directory.Exists(strBackupPath))
                {
                    Directory.CreateDirectory(strBackupPath);
                }

                DirectoryInfo dir = new DirectoryInfo(strLogPath);
                // Formatted as yyyy-MM-dd so that a string comparison with the ten-character file
                // date follows calendar order.
                string strTodayDate = String.Format("{0:yyyy-MM-dd}", DateTime.Now);
                int nCount = 0;

                // XML File을 읽어서 날짜 별로 분리한다.
                foreach (FileInfo fi in dir.GetFiles("*.xml"))
                {
                    string strIP = String.Empty;
                    string strDate = String.Empty;
                    if (!CheckFileName(fi.FullName, out strIP, out strDate))
                    {
                        continue;
                    }
                    // Skips only files dated after today; today's logs and older ones are
                    // archived.
                    if (strTodayDate.CompareTo(strDate) < 0)
                    {
                        continue;
                    }
                    AddFileInfo(strIP, strDate, fi);
                    nCount++;
                }

                // IP별 날짜 별로 압축
                foreach (string IP in m_DicFileInfo.Keys)
                {
                    Dictionary<string, List<FileInfo>> DicDateInfo = m_DicFileInfo[IP];
                    foreach (string Date in DicDateInfo.Keys)
                    {
                        // 담은 ZIP FileInfo
                        List<FileInfo> lstFileInfo = DicDateInfo[Date];

                        // An existing zip for the same IP and date is opened and added to, so
                        // the logs of an earlier run stay in it.
                        string strZipFileName = Path.Combine(strBackupPath, String.Format("[{0}]_{1}.zip", IP, Date));

                        // Entries are stored under the bare file name, with no password and no
                        // comment.
                        if (false == CompressFiles(strZipFileName, lstFileInfo, false, "", ""))
                        {
                            // A failed archive ends this IP's remaining dates only. Their files
                            // stay, as the delete loop below removes only zipped groups.
                            break;
                        }
                        // Recorded only after a successful write, which is what the delete loop
                        // checks.
                        m_lstZipFiles.Add(strZipFileName);
                        Console.WriteLine(strZipFileName);
                    }
                }

                // 압축이 끝난 File은 삭제한다.
                foreach (string IP in m_DicFileInfo.Keys)
                {
                    Dictionary<string, List<FileInfo>> DicDateInfo = m_DicFileInfo[IP];
                    foreach (string Date in DicDateInfo.Keys)
                    {
                        // Rebuilds the archive path with the same format as the zip loop, so the
                        // lookup matches exactly the strings added to m_lstZipFiles.
                        if (!m_lstZipFiles.Contains(Path.Combine(strBackupPath, String.Format("[{0}]_{1}.zip", IP, Date))))
                        {
                            continue;
                        }
                        List<FileInfo> lstFileInfo = DicDateInfo[Date];
                        foreach (FileInfo fi in lstFileInfo)
                        {
                            // Deletion comes after every archive has been committed, because each
                            // FileDataSource opens its source file only when CompressFiles commits
                            // the update.
                            fi.Delete();
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception from folder creation, listing or deletion ends the run here; files
                // already deleted stay deleted and the rest are left in XMLLog.
                Console.WriteLine("CCompressJob.DoCompress : " + ex.Message);
            }
            Console.WriteLine("CCompressJob.Complete");
        }

        /// <summary>
        /// Opens the archive, creating it when absent, tests it, adds every file in one update and
        /// commits. Returns false when the archive cannot be opened, fails the test, or any step
        /// throws; the finally block closes m_ZipFile in every case. With safeDirectoryStructure
        /// true, entries keep the full source path instead of the file name.
        /// </summary>
        private bool CompressFiles(string a_strZipFileName, List<FileInfo> a_FileInfo, bool safeDirectoryStructure, string a_strPassword, string a_strComment )
        {
            try
            {
                // Closes any archive still open before opening a new one.
                if (m_ZipFile != null)
                {
                    m_ZipFile.Close();
                    m_ZipFile = null;
                }

                if (!File.Exists(a_strZipFileName))
                {
                    m_ZipFile = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(a_strZipFileName);
                }
                else
                {
                    m_ZipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(a_strZipFileName);
                }

                if (m_ZipFile == null)
                {
                    return false;
                }

                // Check archive integrity
                if (!m_ZipFile.TestArchive(true))
                {
                    // A damaged existing archive is left unchanged and reported as a failure, so
                    // DoCompress keeps that group's files.
                    return false;
                }

                // Set before BeginUpdate so the whole update is written with Zip64 turned on.
                m_ZipFile.UseZip64 = ICSharpCode.SharpZipLib.Zip.UseZip64.On;
                m_ZipFile.BeginUpdate();

                if (a_strPassword != "")
                {
                    m_ZipFile.Password = a_strPassword;
                }
                if (a_strComment != "")
                {
                    m_ZipFile.SetComment( a_strComment );
                }

                string strExtractPathName;
                foreach (FileInfo fi in a_FileInfo)
                {
                    if (!safeDirectoryStructure)
                    {
                        strExtractPathName = Path.GetFileName(fi.FullName);
                    }
                    else
                    {
                        strExtractPathName = fi.FullName;
                    }
                    // FileDataSource keeps only the path; the file is opened when the library asks
                    // for its stream while committing.
                    m_ZipFile.Add(new FileDataSource(fi.FullName), strExtractPathName);
                }

                m_ZipFile.CommitUpdate();
                m_ZipFile.Close();
            }
            catch( System.Exception ex )
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                // A failed check or update still releases the archive file.
                if (m_ZipFile != null)
                {
                    m_ZipFile.Close();
                    m_ZipFile = null;
                }
            }
            return true;
        }


        // Implements IStaticDataSource to provide data straight from a FileStream
        public class FileDataSource : ICSharpCode.SharpZipLib.Zip.IStaticDataSource
        {
            private string m_strFilename;
            public FileDataSource(string a_strFilename)
            {
                m_strFilename = a_strFilename;
            }

            /// <summary>
            /// Opens a new read stream on each call and hands it to the zip library.
            /// </summary>
            public System.IO.Stream GetSource()
            {
                return System.IO.File.OpenRead(m_strFilename);
            }
        }
    }
}
