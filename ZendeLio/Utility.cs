/*
 * Loads an error-message table and a sort table from text files in the folder held in
 * DCCAPI.mstrPath, and pads or cuts strings to a fixed width. errLoader fills DCCAPI.arrErrorList
 * from errors.ini. SortTblLoader returns szSortTable.txt as one string, or "error" if the file is
 * missing. The other methods wrap file and directory existence checks.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZendeLio
{
    public class Utility
    {
        public static void errLoader()
        {
            string errorLine = string.Empty;
            string errorText = string.Empty;
            int indexStart = 0;
            int errorIndex = 0;

            FileInfo tmpErrors = new FileInfo(DCCAPI.mstrPath + "\\errors.ini");

            if (tmpErrors.Exists)
            {
                using (StreamReader szErrorLoad = new StreamReader(DCCAPI.mstrPath + "\\errors.ini"))
                {
                    // Peek returns -1 at end of file, which ends the loop.
                    while (szErrorLoad.Peek() > 0)
                    {
                        errorLine = szErrorLoad.ReadLine();

                        // Each line is "text,index". For "Timeout,5", indexStart is 8, errorText
                        // is "Timeout" and errorIndex is 5. A line without a comma makes
                        // indexStart 0, and the Substring call then throws.
                        indexStart = errorLine.IndexOf(',') + 1;

                        errorText = errorLine.Substring(0, indexStart - 1);

                        errorIndex = int.Parse(errorLine.Substring(indexStart).Trim());

                        DCCAPI.arrErrorList[errorIndex] = errorText;
                    }
                }
            }
        }

        public static bool DirExists(string sPath)
        {
            return Directory.Exists(sPath);
        }

        public static bool FileExists(string lsFilename)
        {
            return File.Exists(lsFilename);
        }

        public static string SortTblLoader()
        {
            string szLine = string.Empty;
            string szString = string.Empty;

            FileInfo tmpSortTable = new FileInfo(DCCAPI.mstrPath + "\\szSortTable.txt");

            if (tmpSortTable.Exists)
            {
                StreamReader szSortLoad = new StreamReader(DCCAPI.mstrPath + "\\szSortTable.txt");

                while (szSortLoad.Peek() > 0)
                {

                    szLine = szSortLoad.ReadLine();

                    // Lines are joined with no separator, so line breaks are lost.
                    szString += szLine;
                }
                szSortLoad.Close();

                return szString;
            }
            else
            {
                return "error";
            }
        }

        public static string FixedLength(string value, int length)
        {
            if (value == null)
                value = string.Empty;

            if (value.Length > length)
            {
                // Longer values are cut to length, so "abcdef" with length 3 gives "abc".
                value = value.Remove(length, value.Length - length);
            }
            else
            {
                // Shorter values are padded with NUL characters, so "abc" with length 5 gives
                // "abc\0\0". A null value becomes length NULs.
                value = value.PadRight(length, '\0');
            }

            return value;
        }

    }
}
