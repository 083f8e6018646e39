/*
 * Runs the gdisk32 tool through cmd, sends its status table to a text file, and parses each row of
 * that file into a DiskDriveStatus kept in m_driveStatusList. RetrieveGdiskDriveInfo runs this
 * base pass first. It then runs the tool once per parsed drive, using that drive's number text,
 * and scans the output for a volume token such as "C:". Callers read results through NumDrives and
 * GetDriveData once RetrieveGdiskDriveInfo has run. Each run appends to the list, so a second run
 * adds to the entries of the first unless ClearDriveInfo is called in between.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using LogNut;


namespace K_FrameInstaller
{
    //************************************************************************************************
    // ClassName:    DiskDriveInfo
    //
    // Description:    Retrieve disk drive information for each drive found on the system.
    //************************************************************************************************
    public class DiskDriveInfo
    {
        //===============
        private const string sGhostFileName = "gdiskoutput.txt";
        private const string sGdiskFileName_BaseStatus = "KayenneBaseStatus.txt";
        private const string sGdiskFileName_DriveStatus = "KayenneDriveStatus.txt";
        /// <summary>
        /// The "&gt;" redirect works only because the whole string is passed to cmd with "/c". The
        /// tool's path and the output file name are relative, so both resolve against the current
        /// working directory.
        /// </summary>
        private const string sGDisk32Command_BaseStatus = "..\\Ghost\\gdisk32 /status > ";
        /// <summary>
        /// Each drive's command is built as start + m_DriveNumString + end + file name. For
        /// example, drive text "2" gives "..\Ghost\gdisk32 2 /status &gt; KayenneDriveStatus.txt".
        /// </summary>
        private const string sGDisk32Command_BaseCommandStart = "..\\Ghost\\gdisk32 ";
        private const string sGDisk32Command_BaseCommandEnd = " /status > ";


        //===============
        private const int cDriveStatusHeaderLines = 4;    //Header for drive status is four lines.
        private const int cMaxDrives              = 0x1A; //Maximum number of drives possible in the drive table.         
        private const int cBaseDriveInfo_StringsPerLine = 7; //number of strings per drive line in the drive status.
        private const int cMaxDriveInfoLineSize = 1024;    //Max size of a string to read from the drive info.

        private const char cSpaceChar = ' ';
        private const char cColonChar = ':';

        //===============

        char[] cNumeric = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        char[] cFloat = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.' };

       
        //===============
        private List<DiskDriveStatus> m_driveStatusList = new List<DiskDriveStatus>();
       


        // ===========
        public DiskDriveInfo()
        {
         
        }

        // ===========
        ~DiskDriveInfo()
        {
            // The finalizer only empties the list of drive entries.
            ClearDriveInfo();        
        }

        // =======
        public void ClearDriveInfo()
        {
            m_driveStatusList.Clear();
        }

        // =======
        public bool RetrieveGdiskDriveInfo()
        {
            bool bRetVal = false;

            // The order matters because RetrieveDriveData reads m_DriveNumString from the entries
            // this first pass creates. The overall result is true only when the base table parses
            // fully and at least one drive yields a volume.
            bRetVal = RetrieveBaseDriveInfo();
            if (bRetVal)
            {
                bRetVal = RetrieveDriveData();
            }
            return bRetVal;
        }

        // =======
        public int NumDrives()
        {
            return m_driveStatusList.Count;
        }

        // =======
        public DiskDriveStatus GetDriveData(int driveNum)
        {         
            // An index at or past the count gets a new DiskDriveStatus with zeroed numbers and
            // m_bDataValid false, not an entry from the list.
            if(driveNum < m_driveStatusList.Count)
            {
                return m_driveStatusList[driveNum];
            }
            return new DiskDriveStatus();         
        }

      

        //=========
        private bool RetrieveBaseDriveInfo()
        {
            bool bRetVal = true;
            string sCommand1 = sGDisk32Command_BaseStatus + sGdiskFileName_BaseStatus;

            ProcessStartInfo processInfo;

            // Running through "cmd /c" lets the shell perform the redirect into the output file,
            // which is then read back by name.
            processInfo = new ProcessStartInfo("cmd", "/c " + sCommand1);
            processInfo.CreateNoWindow = true;

            Process proc = new Process() { StartInfo = processInfo };

            if (!proc.Start())
            {
                bRetVal = false;

                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): System call Failed(" + sCommand1 + ").");

                return bRetVal;
            }

            // The code waits for the process to exit, so the tool has finished writing the file
            // before it is read.
            proc.WaitForExit();


            // The check looks for the file in the current directory, which is the same directory
            // the relative redirect wrote into.
            if (!File.Exists(sGdiskFileName_BaseStatus))
            {
                LogManager.LogError("File Not Found: KayenneBaseStatus.txt");
                return false;
            }

            try
            {
                FileStream inputFileStream = new FileStream(sGdiskFileName_BaseStatus, FileMode.Open, FileAccess.Read);
                if (inputFileStream == null)
                {
                    bRetVal = false;
                    LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to open file(KayenneBaseStatus.txt).");
                    return bRetVal;
                }


                using (var readStream = new StreamReader(inputFileStream))
                {
                    // The first row of the base status output is treated as a header.
                    readStream.ReadLine();  // Ignore First Row of info.

                    // Reading stops at the end of the stream or right after the first row in which
                    // any field failed.
                    while (readStream.Peek() > -1 && bRetVal)
                    {
                        string sLine;
                        string sLineInfo;

                        int startPos = 0;
                        int endPos = 0;

                        sLine = readStream.ReadLine();

                        //if is not a blank line
                        if (sLine.Length > 0 && sLine[0] != '\0')
                        {  //then

                            int iRetNum = 0;
                            double dRetNum = 0.0;

                            sLineInfo = sLine;

                            DiskDriveStatus diskDriveStatusLine = new DiskDriveStatus();
                            // The entry is added before its fields are parsed, so a row that fails
                            // leaves a partial entry. That entry is discarded when the whole list
                            // is cleared below.
                            m_driveStatusList.Add(diskDriveStatusLine);

                            // Each call moves startPos to the first digit at or after it and sets
                            // endPos to the following space. Setting startPos = endPos then starts
                            // the next search at that space. For example, in "  1   2  1024 255 63
                            // 8032.5 ABC", the drive number is "1" at positions 2 to 3, and the
                            // partition search starts at position 3.
                            if (GetIntFromString(sLineInfo, ref iRetNum, ref startPos, ref endPos))
                            {
                                m_driveStatusList[m_driveStatusList.Count - 1].m_iDriveNum = iRetNum;
                                if (endPos > startPos)
                                {
                                    // The drive number is also kept as text, because
                                    // RetrieveDriveData puts it directly into the per-drive
                                    // command line.
                                    m_driveStatusList[m_driveStatusList.Count - 1].m_DriveNumString = sLineInfo.Substring(startPos, endPos - startPos);
                                }
                            }
                            else
                            {
                                bRetVal = false;
                                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to get Drive Number");
                            }
                            startPos = endPos;  //Next starting point.

                            if (GetIntFromString(sLineInfo, ref iRetNum, ref startPos, ref endPos))
                            {
                                m_driveStatusList[m_driveStatusList.Count - 1].m_iNumPartitions = iRetNum;
                            }
                            else
                            {
                                bRetVal = false;
                                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to get Drive Partitions");
                            }
                            startPos = endPos;  //Next starting point.

                            if (GetIntFromString(sLineInfo, ref iRetNum, ref startPos, ref endPos))
                            {
                                m_driveStatusList[m_driveStatusList.Count - 1].m_iNumCylinders = iRetNum;
                            }
                            else
                            {
                                bRetVal = false;
                                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to get Drive Cylinders");
                            }
                            startPos = endPos;  //Next starting point.

                            if (GetIntFromString(sLineInfo, ref iRetNum, ref startPos, ref endPos))
                            {
                                m_driveStatusList[m_driveStatusList.Count - 1].m_iNumHeads = iRetNum;
                            }
                            else
                            {
                                bRetVal = false;
                                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to get Drive Heads");
                            }
                            startPos = endPos;  //Next starting point.

                            if (GetIntFromString(sLineInfo, ref iRetNum, ref startPos, ref endPos))
                            {
                                m_driveStatusList[m_driveStatusList.Count - 1].m_iNumSectors = iRetNum;
                            }
                            else
                            {
                                bRetVal = false;
                                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to get Drive Sectors");
                            }
                            startPos = endPos;  //Next starting point.

                            // The size may contain a '.', and a value such as ".5" can begin at
                            // the dot, because cFloat includes that character.
                            if (GetDoubleFromString(sLineInfo, ref dRetNum, ref startPos, ref endPos))
                            {
                                m_driveStatusList[m_driveStatusList.Count - 1].m_dSizeMBytes = dRetNum;
                            }
                            else
                            {
                                bRetVal = false;
                                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to get Drive Size");

                            }
                            startPos = endPos;  //Next starting point.

                            //Skip remaining spaces.
                            string searchChars = " ";
                            var chars = sLine.Substring(startPos);
                            // This gives the index of the first non-space character in the rest of
                            // the line. FirstOrDefault returns 0 when the rest is empty or all
                            // spaces.
                            startPos = chars.Select((x, i) => new
                            {
                                Val = x,
                                Idx = i
                            }
                           )
                            .Where(x => searchChars.IndexOf(x.Val) == -1)
                            .Select(x => x.Idx)
                            .FirstOrDefault();


                            if (startPos < sLine.Length)
                            {
                                // The model is the rest of the line from that first non-space
                                // character onward. For example, a rest of "  ABC 123" gives "ABC
                                // 123".
                                m_driveStatusList[m_driveStatusList.Count - 1].m_sModel = chars.Substring(startPos, (chars.Length - startPos));
                            }
                            else
                            {
                                bRetVal = false;
                                LogManager.LogError("(GDiskDriveInfo::RetrieveBaseDriveInfo): Unable to get Drive Description");
                            }
                        }
                    }
                }
                inputFileStream.Close();

                if (!bRetVal)
                {
                    // A single bad row discards every entry. NumDrives then returns 0 and
                    // RetrieveDriveData has nothing to scan.
                    m_driveStatusList.Clear();
                }
            }
            catch (Exception)
            {
                // Exceptions land here, for example a file held by another process, or a
                // FormatException when a field such as "1x" reaches Convert. The list is emptied
                // just as it is for a parse failure.
                bRetVal = false;
                m_driveStatusList.Clear();
                LogManager.LogDebug("Error Accessing File.  Please Make sure it is not open in another location.");
            }

       


            return bRetVal;
        }



        //=========
        private bool RetrieveDriveData()
        {
            bool bRetVal = false;
            bool bGetDisk = true;
            string sCommand1;
            // With no base entries, no commands run and the result stays false.
            if (m_driveStatusList.Count > 0)
            {
                for (int i = 0; i < m_driveStatusList.Count; i++)
                {
                    // The same output file is overwritten on each pass, so each read sees only the
                    // current drive's output.
                    sCommand1 = sGDisk32Command_BaseCommandStart + m_driveStatusList[i].m_DriveNumString + sGDisk32Command_BaseCommandEnd + sGdiskFileName_DriveStatus;

                    ProcessStartInfo processInfo;

                    processInfo = new ProcessStartInfo("cmd", "/c " + sCommand1);
                    processInfo.CreateNoWindow = true;

                    Process proc = new Process() { StartInfo = processInfo };

                    if (!proc.Start())
                    {
                        bGetDisk = false;

                        LogManager.Warn("(GDiskDriveInfo::RetrieveDriveData): System call Failed, skipping(" + sCommand1 + ").");

                        // A start failure or a missing output file abandons the remaining drives
                        // and returns false, even if earlier drives found a volume.
                        return false;
                    }

                    proc.WaitForExit();


                    if (!File.Exists(sGdiskFileName_DriveStatus))
                    {
                        LogManager.LogError("File Not Found: KayenneDriveStatus.txt");
                        return false;
                    }

                    try
                    {
                        FileStream inputFileStream = new FileStream(sGdiskFileName_DriveStatus, FileMode.Open, FileAccess.Read);
                        if (inputFileStream == null)
                        {
                            bGetDisk = false;
                            LogManager.Warn("(GDiskDriveInfo::RetrieveDriveData): Unable to open file, skipping(KayenneDriveStatus.txt).");
                        }
                        else
                        {
                            using (var readStream = new StreamReader(inputFileStream))
                            {
                                string sLine;
                                // The header lines are read and thrown away. If the stream ends
                                // within them, bGetDisk turns false, so the scan below is skipped
                                // for this drive.
                                for (int j = 0; j < cDriveStatusHeaderLines; j++)
                                {
                                    sLine = readStream.ReadLine();  // Ignore First Few Row of info.
                                    if (readStream.Peek() <= -1)
                                    {
                                        bGetDisk = false;
                                        LogManager.Warn("(GDiskDriveInfo::RetrieveDriveData): End of file reached prematurely in file, skipping(KayenneDriveStatus.txt).");
                                    }
                                }

                                // Scanning stops at the first line that yields a volume, or at the
                                // end of the file.
                                while (readStream.Peek() > -1 && bGetDisk && !m_driveStatusList[i].m_bDataValid)
                                {
                                    string sLineInfo;
                                    {
                                        int startPos = 0;

                                        sLine = readStream.ReadLine();

                                        int iRetVal;
                                        //if is not a blank line

                                        if (sLine.Length > 0 && sLine[0] != '\0')
                                        { //then
                                            sLineInfo = sLine;
                                            startPos = 0;

                                            //Change start position to non-space character.

                                            string chars;
                                            chars = sLine;
                                            string searchChars = " ";
                                            // Finds where the first token starts. A blank or
                                            // all-space line gives 0.
                                            startPos = chars.Select((x, idx) => new
                                            {
                                                Val = x,
                                                Idx = idx
                                            }
                                            )
                                            .Where(x => searchChars.IndexOf(x.Val) == -1)
                                            .Select(x => x.Idx)
                                            .FirstOrDefault();

                                            // This finds where the first token ends. A token
                                            // exactly two characters long is accepted as a volume
                                            // only if it is a letter followed by a colon. For
                                            // example, "  C: NTFS" gives startPos 2 and a space at
                                            // 4, so the token is "C:". A token with no space after
                                            // it gives -1 here and the line is skipped.
                                            iRetVal = sLine.IndexOf(cSpaceChar, startPos);

                                            if (iRetVal - startPos == 2)
                                            {
                                                string sRetString = sLine.Substring(startPos, iRetVal - startPos);
                                                if (Char.IsLetter(sRetString[0]) && sRetString[1] == cColonChar)
                                                {
                                                    m_driveStatusList[i].m_Volume = sRetString;
                                                    m_driveStatusList[i].m_bDataValid = true;
                                                }
                                            }

                                        }
                                    }
                                } //while()
                                // The result is OR-ed over the drives, so it becomes true once any
                                // drive has a volume.
                                bRetVal |= m_driveStatusList[i].m_bDataValid;
                                // The flag is reset so that a header failure on this drive does
                                // not stop the scan for the next one.
                                bGetDisk = true;
                            } //using (var readStream = new StreamReader(inputFileStream))
                            inputFileStream.Close();

                        }
                    }
                    catch (Exception)
                    {
                        // An exception on one drive is logged, and the loop goes on to the next
                        // drive.
                        LogManager.LogDebug("Error Accessing File.  Please Make sure it is not open in another location.");
                    }
                } //for()
            }
            return bRetVal;
        }

        //*******
        private bool GetIntFromString(string inputStr, ref int iNum, ref int startPos, ref int endPos)
        {
            bool retVal = false;

            // The number ends at the next space only. A number that runs to the end of the line
            // has no space after it, so IndexOf returns -1 and the field counts as failed. If no
            // digit is found, startPos becomes -1 and the field counts as failed.
            startPos = inputStr.IndexOfAny(cNumeric, startPos);
            if (startPos < 0)
            {
                return retVal;
            }
            endPos = inputStr.IndexOf(cSpaceChar, startPos);

            if (endPos > startPos)
            {

                string sRetNum = inputStr.Substring(startPos, endPos - startPos);

                iNum = Convert.ToInt32(sRetNum);

                retVal = true;
            }

            return retVal;
        }

        //********

        private bool GetDoubleFromString(string inputStr, ref double dNum, ref int startPos, ref int endPos)
        {
            bool retVal = false;

            // Follows the same rules as GetIntFromString, but the number may also start at a '.'.
            startPos = inputStr.IndexOfAny(cFloat, startPos);
            if (startPos < 0)
            {
                return retVal;
            }
            endPos = inputStr.IndexOf(cSpaceChar, startPos);

            if (endPos > startPos)
            {

                string sRetNum = inputStr.Substring(startPos, endPos - startPos);

                // The invariant culture makes '.' the decimal separator whatever the system locale
                // is. For example, "8032.5" parses as 8032.5.
                dNum = Convert.ToDouble(sRetNum, CultureInfo.InvariantCulture);

                retVal = true;
            }
            return retVal;
        }
    }
}
