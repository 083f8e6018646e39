using System;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO;

namespace ImageStoreConverterApp
{
    /// <summary>
    /// Runs one command of the menu's image-store library page (runImageStoreApp) through ImageIO.
    /// Each output line reaches the page as a status message; the exit code is 0 on success,
    /// otherwise 1. The page escapes the source path (Uri.EscapeUriString) so that it stays one
    /// argument.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                if (args.Length < 2)
                {
                    Console.WriteLine("Usage: ImageStoreConverterApp is4k|is8k PATH, or gen2SI|gen4k|gen8K2SI|gen8KSDQS PATH ID DIR");
                    return 1;
                }

                string command = args[0];
                string path = Uri.UnescapeDataString(args[1]);
                bool done;
                switch (command)
                {
                    case "is4k":
                        done = ImageIO.is4KImage(path);
                        Console.WriteLine(path + (done ? " is a 4K image" : " is not a 4K image"));
                        break;

                    case "gen2SI":
                    case "gen4k":
                        if (args.Length < 4)
                        {
                            Console.WriteLine(command + " needs PATH ID DIR");
                            return 1;
                        }
                        uint startID = uint.Parse(args[2]);
                        Console.WriteLine("Splitting " + path + " into HD images from ID " + startID.ToString("0000"));
                        // gen2SI splits two-sample interleaved, gen4k into the four quadrants.
                        done = command == "gen2SI" ? ImageIO.generate2SI(path, startID, args[3]) : ImageIO.generateQuad(path, startID, args[3]);
                        Console.WriteLine(done ? "Split " + path : "Unable to split " + path);
                        break;

                    default:
                        // is8k, gen8K2SI and gen8KSDQS: ImageIO holds no 8K job.
                        Console.WriteLine(command + " is not supported");
                        return 1;
                }
                return done ? 0 : 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
