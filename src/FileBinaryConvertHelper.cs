/*
 * Reads a whole file into a byte array and writes a byte array out to a file, closing the streams
 * in finally blocks so they are released even when the read or write throws.
 */
using UnityEngine;
using System.IO;
using System;

public class FileBinaryConvertHelper {
    public static byte[] File2Bytes(string path) {
        if (!File.Exists(path)) {
            // A missing file yields an empty array rather than an exception.
            return new byte[] { };
        }

        FileInfo fi = new FileInfo(path);
        byte[] buff = new byte[fi.Length];
        FileStream fs = fi.OpenRead();
        try {
            fs.Read(buff, 0, Convert.ToInt32(fs.Length));
        } finally {
            fs.Close();
        }
        return buff;
    }

    public static void Bytes2File(byte[] buff, string savepath) {
        if (File.Exists(savepath)) {
            // An existing file is deleted before a new one is created at the same path.
            File.Delete(savepath);
        }

        FileStream fs = new FileStream(savepath, FileMode.Create);
        BinaryWriter bw = new BinaryWriter(fs);
        try {
            bw.Write(buff, 0, buff.Length);
        } finally {
            bw.Close();
            fs.Close();
        }
    }
}
