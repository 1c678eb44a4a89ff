/*
 * Gives the rest of the program folder browsing, directory listing and file opening through one
 * shared instance, created when first used.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WddFileConverter.Singletons
{
    class FileManager
    {
        #region "Singleton Logic"
        private FileManager(){}

        private static FileManager instance;

        public static FileManager Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new FileManager();
                }
                return instance; 
            }
        }
        #endregion "Singleton Logic"

        #region "Manage Files"

        /// <summary>
        /// Returns defaultFolder unchanged unless the user confirms with OK; the dialog is disposed
        /// either way.
        /// </summary>
        public string BrowseForFolder(string defaultFolder, bool showNewFolderButton)
        {
            string result = defaultFolder;

            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

            folderBrowser.SelectedPath = defaultFolder;
            folderBrowser.ShowNewFolderButton = showNewFolderButton;

            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                result = folderBrowser.SelectedPath;
            }
            folderBrowser.Dispose();

            return result;
        }

        public string[] GetFilesInDirectory(string path)
        {
            string[] result = null;

            try
            {
                // Lists only the files directly in path, not those in subfolders. A missing
                // directory is turned into WddDirectoryNotFoundException carrying the path, and
                // any other error passes through unchanged.
                result = Directory.GetFiles(path);
            }
            catch (DirectoryNotFoundException)
            {
                throw new WddDirectoryNotFoundException(EWddExceptionCode.WddDirectoryNotFound, path);
            }

            return result;
        }

        /// <summary>
        /// The caller owns the returned stream and must close it, for example through CloseFile.
        /// </summary>
        public FileStream OpenFile(string filename, FileMode fileMode)
        {
            FileStream result = null;

            try
            {
                result = File.Open(filename, fileMode);
            }
            catch(Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public void CloseFile(FileStream fs)
        {
            fs.Close();
        }

        #endregion "Manage Files"

    }
}
