/*
 * Console demo that takes exactly one folder argument and returns 1 with a usage line otherwise.
 * It ensures the folder exists, writes a text file into it, reads it back, counts its .txt files
 * and prints the file's first five bytes as ASCII. It then prints the file size in binary and
 * decimal units and the folder's level, components and parent, returning 0.
 */
using System;
using System.IO;

namespace LandaRel
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: dotnet run --project example -- <folder>");
                return 1;
            }

            string folder = args[0];
            // ToDirectoryPath appends a separator when one is missing, so the file name can be
            // concatenated directly.
            string file = FileOperation.ToDirectoryPath(folder) + "example.txt";
            var formatting = new Formatting();

            // Must precede the write: WriteToFile reports 2 rather than creating a missing folder.
            FileOperation.CreateIfMissing(folder);
            Console.WriteLine("folder exists: " + Directory.Exists(folder));
            Console.WriteLine("write result: " + FileOperation.WriteToFile(file, "Hello from LandaRel"));
            Console.WriteLine("read back: " + FileOperation.ReadFile2String(file));
            Console.WriteLine("txt files: " + FileOperation.GetFileCntInCurDir(folder, "*.txt", false));
            Console.WriteLine("first bytes: " + Formatting.GetASCIIString(FileOperation.GetByteFromFile(file, 0, 5)));

            long size = new FileInfo(file).Length;
            Console.WriteLine("size: " + formatting.FormatSizeBinary(size) + " / " + formatting.FormatSizeDecimal(size));
            Console.WriteLine("level: " + FileOperation.GetPathLevel(folder));
            Console.WriteLine("parts: " + string.Join(", ", FileOperation.GetDirectoriesArray(folder)));
            Console.WriteLine("parent: " + FileOperation.GetParentDirectory(folder));
            return 0;
        }
    }
}
