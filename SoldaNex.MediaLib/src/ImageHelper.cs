/*
 * Picks an image file's extension from its first two bytes, falling back to the caller's default
 * when they match none of the four known signatures; the file is opened read-only and closed
 * before returning.
 */
using System;
using System.IO;

namespace SoldaNex.MediaLib
{
    public class ImageHelper
    {
        //返回图片文件的扩展名
        public static string GetImageExt(string imgfile, string defaultExt)
        {
            string strResult = defaultExt;  //首先假定扩展名为参数给的默认值

            // 2. 判断是否为真正的图片文件，如果不是直接返回参数传进来默认的扩展名
            // 3. 判断真正的图片扩展名，并返回，如果无法判断就返回 defaultExt

            using (var fs = new FileStream(imgfile, FileMode.Open, FileAccess.Read))
            {
                var fileType = ""; // 文件类型
                Byte ReadByte;

                using (var r = new BinaryReader(fs))
                {
                    // A file shorter than two bytes makes ReadByte throw EndOfStreamException
                    // instead of returning the default, and a missing file throws when opened.
                    ReadByte = r.ReadByte();
                    // Each byte is appended as its decimal text, so bytes 255 then 216 give
                    // "255216", which selects ".jpg".
                    fileType = ReadByte.ToString();
                    ReadByte = r.ReadByte();
                    fileType += ReadByte.ToString();

                    // 文件实际类型7173 gif
                    // 文件实际类型255216 jpg
                    // 文件实际类型13780 png
                    // 文件实际类型6677 bmp
                    if (fileType == "7173")
                    {
                        strResult = ".gif";
                    }
                    else if (fileType == "255216")
                    {
                        strResult = ".jpg";
                    }
                    else if (fileType == "13780")
                    {
                        strResult = ".png";
                    }
                    else if (fileType == "6677")
                    {
                        strResult = ".bmp";
                    }
                }
            }

            return strResult;
        }
    }
}
