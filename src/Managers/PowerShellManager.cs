using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Collections;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.GZip;
using OVRAT_Project.Model;

namespace OVRAT_Project.Managers
{
    // <summary>
    // Core Engine that assessment the VC Backup into PowerShell
    // Dependency: ICSharpCode.SharpZipLib.dll
    // </summary>
    public class PowerShellManager
    {
        private string WorkDirPath { get; set; }

        /// <summary>
        /// BaseDirectory usually ends with a separator, so this path can contain a doubled
        /// backslash, which Windows accepts.
        /// </summary>
        private String ScriptFileName = AppDomain.CurrentDomain.BaseDirectory + @"\Resources\VCtoOVCompatibility_V2.ps1";

        /// <summary>
        /// Each instance works in its own randomly named folder under the user temp path.
        /// </summary>
        public PowerShellManager()
        {
            WorkDirPath = GetTemporaryDirectory();
            // GetTemporaryDirectory already creates the folder, so this check normally finds it
            // present.
            bool exists = System.IO.Directory.Exists(WorkDirPath);
            if (!exists)
                System.IO.Directory.CreateDirectory(WorkDirPath);
        }

        private string GetTemporaryDirectory()
        {
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }


        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // Public methods START
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Assess the VC bakupfile and returns the file with MainObject representation
        /// If any unknown value found returns will null
        /// </summary>
        /// <param name="backupFilePath">AbsolutePath of the VC backup file</param>
        /// <returns>MainObject infomation</returns>
        public Enclosure AssessVCBackup(string backupFilePath)
        {
            // Clears leftovers so a previous backup's files are not assessed with this one.
            DeletFolderContents(WorkDirPath);
            DeCompress(backupFilePath);
            // A fresh runspace per call keeps script state from leaking between backups.
            RunspaceConfiguration rspaceConfiguration = RunspaceConfiguration.Create();
            Runspace rspace = RunspaceFactory.CreateRunspace(rspaceConfiguration);
            rspace.Open();

            Pipeline pipeline = rspace.CreatePipeline();
            Command commandScript = new Command(ScriptFileName, false);
            // Passes the switch fromTool as true and the unpacked folder as VcUnCompressed to the
            // script.
            CommandParameter fromToolParameter = new CommandParameter("fromTool", true);
            CommandParameter VcDirParameter = new CommandParameter("VcUnCompressed", WorkDirPath);

            commandScript.Parameters.Add(fromToolParameter);
            commandScript.Parameters.Add(VcDirParameter);

            pipeline.Commands.Add(commandScript);

            // Invoke throws on a terminating script error; the runspace is closed all the same, and
            // the work folder is left uncleaned.
            System.Collections.ObjectModel.Collection<PSObject> results;
            try
            {
                results = pipeline.Invoke();
            }
            finally
            {
                rspace.Close();
            }
            // Only the last pipeline object is used and it must be a Hashtable; no output throws
            // InvalidOperationException and another type throws InvalidCastException.
            Enclosure encl = MapPSToEnclosure.MapPSObjectToMainObject((Hashtable)results.Last().BaseObject);
            // Clears unpacked backup data once it has been mapped.
            DeletFolderContents(WorkDirPath);
            return encl;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // Public methods END
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////


        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // Private methods START
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void DeGzip(string inFile, string outFile)
        {
            //Opening the passed file and storing it in FileStream object.
            using (FileStream compressedFileStream = new FileStream(inFile, FileMode.Open, FileAccess.Read, FileShare.Read))

            //Opening a new FileStream to write the uncompressed data from the old file to the newone.
            using (FileStream uncompressedFileStream =
             new FileStream(outFile, FileMode.Create, FileAccess.Write, FileShare.Read))

            //.NET Framework ships with System.IO.Compression namespace, which contains the classes 
            //that we need to compress and decompress a file.
            using (GZipStream uncompressingStream =
             new GZipStream(compressedFileStream, CompressionMode.Decompress))
            {
                //Read 1024 bytes from the GZIPSteam that contains the data that needs to be decompressed and 
                //Write 1024 bytes that contains the uncompressed data to the FileStream and repeat this process 
                //untill all the data is decompressed and stored into the file. We need to check for the count 
                //of the bytes untill we read all of bytes in the GZipStream.
                const int blocksize = 1024;
                byte[] buffer = new byte[blocksize];
                while (true)
                {
                    // Reads up to the buffer length; a return of 0 means the gzip data is exhausted.
                    int len = uncompressingStream.Read(buffer, 0, blocksize);
                    if (len == 0)
                    {
                        //reached end of stream.
                        break;
                    }
                    //writing into the file 
                    uncompressedFileStream.Write(buffer, 0, len);
                }

                // Streams are closed in reverse order of opening; the using blocks close them on an
                // exception too.
                uncompressingStream.Close();
                uncompressedFileStream.Close();
                compressedFileStream.Close();
            }
        }

        private void ExtractTar(string tarFileName, string destFolder)
        {
            using (Stream inStream = System.IO.File.OpenRead(tarFileName))
            {
                ExtractTarEntries(inStream, destFolder);
                inStream.Close();
            }
        }

        /// <summary>
        /// Decompresses and untars in a single pass without writing an intermediate tar file.
        /// </summary>
        private void ExtractTGZ(string gzArchiveName, string destFolder)
        {
            using (Stream inStream = System.IO.File.OpenRead(gzArchiveName))
            using (Stream gzipStream = new GZipInputStream(inStream))
            {
                ExtractTarEntries(gzipStream, destFolder);

                gzipStream.Close();
                inStream.Close();
            }
        }

        private void ExtractTarEntries(Stream tarStream, string destFolder)
        {
            // Adding a trailing separator makes the prefix test below reject siblings such as
            // "work2" when the base is "work".
            string basePath = Path.GetFullPath(destFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            TarInputStream tarInput = new TarInputStream(tarStream);
            TarEntry entry;
            while ((entry = tarInput.GetNextEntry()) != null)
            {
                string name = entry.Name.Replace('/', Path.DirectorySeparatorChar);
                // Rooted entry names are made relative so they land under the destination.
                if (Path.IsPathRooted(name))
                    name = name.Substring(Path.GetPathRoot(name).Length);

                // GetFullPath resolves ".." segments, so an entry that climbs out of the folder
                // fails the prefix check and throws.
                string destPath = Path.GetFullPath(Path.Combine(basePath, name));
                if (!destPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("Archive entry '" + entry.Name + "' lies outside the destination folder.");

                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(destPath);
                    continue;
                }

                // Parent folders are created because an archive may list files before their
                // directories.
                Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                using (FileStream outStream = new FileStream(destPath, FileMode.Create, FileAccess.Write))
                {
                    tarInput.CopyEntryContents(outStream);
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // Private methods END
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////


        private void DeCompress(string VceFilePath)
        {
            // The decompressed tar keeps the backup's file name inside the work folder.
            string filename = Path.GetFileName(VceFilePath);
            string inFile = WorkDirPath + @"\" + filename;

            DeGzip(VceFilePath, inFile);
            // Assumes the work folder held only the decompressed file, so the first file found is
            // the tar; an empty folder throws.
            string[] tarFile = System.IO.Directory.GetFiles(WorkDirPath);
            ExtractTar(tarFile[0], WorkDirPath);
            // Nested archives are unpacked once into the same folder; archives produced by this
            // step are not searched again.
            string[] tgzFiles = System.IO.Directory.GetFiles(WorkDirPath, "*.tgz");
            foreach (var tgzFile in tgzFiles)
            {
                ExtractTGZ(tgzFile, WorkDirPath);
            }
            // The outer tar also matches "*.tar" if named so, and is then extracted a second time.
            string[] tarFiles = System.IO.Directory.GetFiles(WorkDirPath, "*.tar");
            foreach (var tarFileItem in tarFiles)
            {
                ExtractTar(tarFileItem, WorkDirPath);
            }
        }


        /// <summary>
        /// Locked files are skipped silently, while a locked file inside a subfolder makes Delete
        /// throw.
        /// </summary>
        private void DeletFolderContents(string FolderPath)
        {
            DirectoryInfo diTemp = new DirectoryInfo(FolderPath);
            foreach (FileInfo file in diTemp.GetFiles())
            {
                if (!IsFileLocked(file))
                    file.Delete();
            }
            foreach (DirectoryInfo directory in diTemp.GetDirectories())
            {
                directory.Delete(true);
            }
        }

        /// <summary>
        /// To Check if file is locked by some process.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // Opening with FileShare.None fails if any other handle is open, which is taken as
                // locked.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;

        }
    }
}
