/*
 * Static helpers for byte-level serialization: reading zero-terminated ASCII strings from a byte
 * list, overwriting bytes in place, mapping file extensions to digit codes, and counting values
 * before trailing "NULL" entries. The methods share no state and each works only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace XV2_Serializer
{
    public static class CommonOperations
    {
        private static string GetExtension(string input)
        {
            //Remove whitespace
            input = input.Replace(" ", string.Empty);

            //Find the initial index
            int index = 0;
            // Scans backward for the last dot; index becomes the position just after it, so
            // "file.emo" (length 8) gives index 5. With no dot, index stays 0 and the whole string
            // is copied.
            for (int i = input.Length; i > 0; i--)
            {
                if (input[i - 1] == '.')
                {
                    index = i;
                    break;
                }
            }

            //Populate the output
            int extensionLength = input.Length - index;
            string output = ".";
            for(int i = 0; i < extensionLength; i++)
            {
                output += input[index + i].ToString();
            }
            return output;
        }
        public static string GetEepkFileTypeNumber(string input)
        {
            //remove the file name and just keep the extension (.emo, .emb, etc.)
            string ext = Path.GetExtension(input);

            // Path.GetExtension keeps the leading dot, and the comparison is case-sensitive, so
            // ".EMO" falls to the default and throws.
            switch(ext)
            {
                case (".emo"): { return "0"; }
                case (".emm"): { return "1"; }
                case (".emb"): { return "2"; }
                case (".ema"): { return "3"; }
                case (".emp"): { return "4"; }
                case (".etr"): { return "5"; }
                case (".ecf"): { return "7"; }
                default: { throw new Exception( "Undefined file format reference encountered (" + ext + ")\n" +
                        "Assuming you didn't add these file references, and the extension brackets show a file extension, " +
                        "then if you send me the .eepk file I should be able to fix this.\n"); }
            }
        }
        public static string GetString(List<byte> bytes, int index)
        {
            List<byte> newBytes = new List<byte>();
            try
            {
                // GetRange throws when fewer than 50 bytes remain after index; the catch then
                // takes the rest, e.g. 5 of 20 bytes at index 15.
                newBytes = bytes.GetRange(index, 50);
            }
            catch
            {
                newBytes = bytes.GetRange(index, bytes.Count() - index);
            }
            int count = 0;
            foreach (byte value in newBytes)
            {
                if (value == 0x00) { break; }
                count++;
            }
            // Cuts at the first zero byte; if there is none, count equals the length and nothing
            // is removed.
            int nullsToRemove = newBytes.Count() - count;
            newBytes.RemoveRange(count, nullsToRemove);

            return Encoding.ASCII.GetString(newBytes.ToArray());
        }

        //Lets us selectively overwrite bytes within a list
        public static List<byte> ReplaceRange(List<byte> list, byte[] insertedData, int startIndex)
        {
            //Check that the inserted data is smaller than the list
            if(insertedData.Count() >= list.Count())
            {
                throw new InvalidOperationException("Cannot insert more data than is in the original list");
            }

            // Writes into the caller's list and returns that same list. The indexer throws if
            // startIndex plus the data length passes the end.
            for(int i = 0; i < insertedData.Count(); i++)
            {
                list[i + startIndex] = insertedData[i];
            }
            return list;
        }

        //Get an updated count of the number of values that should be serialized
        //Ignore trailing NULL strings (they will just be replaced with default values later)
        public static int GetTotalNonNullValues(List<string> value)
        {
            int count = value.Count();
            // Only trailing "NULL" entries are dropped: ["a","NULL","b","NULL","NULL"] gives 3,
            // and an empty list gives 0.
            for (int i = value.Count(); i > 0; i--)
            {
                if (value[i - 1] != "NULL") { break; }
                count--;
            }
            return count;
        }
    }
}
