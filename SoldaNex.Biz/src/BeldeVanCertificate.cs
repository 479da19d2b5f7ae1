/*
 * Reads a locally stored token file and turns it into a ServiceToken. The trimmed text is split at
 * the first "|||": the part before and the part after become the first two constructor arguments,
 * and the rest are empty strings and zero. A missing file, a missing separator or an I/O error
 * gives null, because every exception is swallowed.
 */
using System;
using SoldaNex.Data;
using System.IO;

namespace SoldaNex.Biz
{
    public class BeldeVanCertificate:ICertificate
    {
        public BeldeVanCertificate()
        {
        }

        public ServiceToken GetServiceTokenFromFile(string certFile)
        {
            ServiceToken token = null;
            try
            {
                if (File.Exists(certFile))
                {
                    FileStream fs = null;
                    StreamReader sr = null;

                    try
                    {
                        fs = new FileStream(certFile, FileMode.Open, FileAccess.Read);
                        sr = new StreamReader(fs);
                        string certContent = sr.ReadToEnd().Trim();
                        int ispilt = certContent.IndexOf("|||");
                        // Example: "abc|||xyz" gives ispilt 3 and length 9 > 6, so the parts are
                        // "abc" and "xyz"; "abc|||" fails the length test and null is returned.
                        if (ispilt != -1 && certContent.Length > (ispilt + 3))
                        {
                            token = new ServiceToken(certContent.Substring(0, ispilt), certContent.Substring(ispilt + 3, certContent.Length - ispilt - 3), "", "", 0);
                        }
                    }
                    finally
                    {
                        if (sr != null)
                            sr.Close();
                        if (fs != null)
                            fs.Close();
                    }
                }
            }
            catch
            {
            }
            return token;
        }

        

    }
}
