/*
 * For each path on the command line, prints the code its extension maps to and the text read from
 * the start of its bytes. A failure on one path is printed and the loop goes on to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace XV2_Serializer.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            foreach (string file in args)
            {
                try
                {
                    // The code is looked up before the read, so a path with an unknown extension
                    // is never opened.
                    string code = CommonOperations.GetEepkFileTypeNumber(file);
                    List<byte> bytes = new List<byte>(File.ReadAllBytes(file));
                    Console.WriteLine(file + ": code " + code + ", string \"" + CommonOperations.GetString(bytes, 0) + "\"");
                }
                catch (Exception e)
                {
                    //Unknown extension: print the library's message and go on
                    Console.WriteLine(file + ": " + e.Message);
                }
            }
        }
    }
}
