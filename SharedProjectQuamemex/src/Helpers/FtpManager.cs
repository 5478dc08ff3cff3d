/*
 * Finds the newest firmware image on an FTP server and saves it to a local file.
 * GetMaxFirmwareFile lists the device-type folder through GetFileNamesFtp, turns each file name
 * into a version number and keeps the highest. DownloadMaxFirmware then fetches that file's lines
 * through GetFileLinesAsync and writes them to the given path. Listing and download both go
 * through GetFtpData, which builds the request with GetFtpRequest and turns every failure into an
 * empty list, so callers treat an empty result as failure.
 */
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.Pages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SharedProjectQuamemex.Helpers
{
    /// <summary>Ftp file manager.</summary>
    public static class FtpManager
    {
        /// <summary>
        /// Captured once, when the class is first used. GetFtpRequest reads the selected device
        /// type from it on every request, so the FTP folder follows whichever device is selected at
        /// that moment.
        /// </summary>
        private static AppBase currentApp = (AppBase)AppBase.Current;
        /// <summary>DownloadMaxFirmwareFromFtp if it is higher than actual version.</summary>
        public static async Task<uint> DownloadMaxFirmware(string path, uint currentVersion)
        {
            var maxFirmwareFromFtpWithFileName = await GetMaxFirmwareFile();
            // Only an exact match with currentVersion skips the download; any other version found
            // on the server is fetched.
            if (maxFirmwareFromFtpWithFileName.Item1 == currentVersion)
            {
                return currentVersion;
            }
            var fileLines = await GetFileLinesAsync(maxFirmwareFromFtpWithFileName.Item2);
            // An empty list means the transfer failed or returned nothing. The caller gets version
            // 0 and the file at path is not touched.
            if (fileLines.Count == 0)
            {
                return 0;
            }
            // Overwrites the target file, then reports the version that was written.
            File.WriteAllLines(path, fileLines);
            return maxFirmwareFromFtpWithFileName.Item1;
        }

        /// <summary>Gets max firmware version from ftp.</summary>
        public static async Task<uint> GetMaxFirmware()
        {
            return (await GetMaxFirmwareFile()).Item1;
        }
        ///<summary>Gets max version firmware file name and version</summary>
        private async static Task<Tuple<uint, string>> GetMaxFirmwareFile()
        {
            // In test mode the listing also includes six-digit names, so the maximum may then be a
            // test build.
            var firmwareFiles = await GetFileNamesFtp(ComProtocolConfig.Instance.IsTestModeActive);
            // Starts at version 0 with an empty name. If no file is listed, or none compares
            // higher, this pair is returned unchanged.
            var maxFirmwareFromFtpWithFileName = new Tuple<uint, string>(0, "");
            foreach (var firmwareFile in firmwareFiles)
            {
                // Each name is first turned into a dotted string by GetFirmwareStringFromFileName,
                // then into a number by FirmwareVersionHelper.
                var firmwareUint = FirmwareVersionHelper.GetFirmwareUintFromStringComaSeparated(GetFirmwareStringFromFileName(firmwareFile));
                if (FirmwareVersionHelper.GetIsFirmwareHigher(firmwareUint, maxFirmwareFromFtpWithFileName.Item1))
                {
                    maxFirmwareFromFtpWithFileName = new Tuple<uint, string>(firmwareUint, firmwareFile);
                }
            }
            return maxFirmwareFromFtpWithFileName;
        }

        ///<summary>Gets firmware XX.XX string from file name XXXX.hex</summary>
        public static string GetFirmwareStringFromFileName(string file)
        {
            // A null name gives an empty string.
            if(file == null)
            {
                return "";
            }
            // A name of length 8, such as 0105.hex, skips this block and gives 01.05. A name of
            // length 10, such as 010203.hex, gives 01.02.03. Any other length falls through to the
            // two-part form below.
            if (string.IsNullOrEmpty(file)||file.Length!=8)
            {
                if(file.Length == 10)
                {
                    return file.Substring(0, 2) + "." + file.Substring(2, 2) + "." + file.Substring(4, 2);
                }
            }
            return file.Substring(0, 2) + "." + file.Substring(2, 2);
        }
        /// <summary>Gets lines of file from ftp.</summary>
        public static async Task<List<string>> GetFileLinesAsync(string file)
        {
            // The download returns the file as text lines, read by GetFtpData up to the first
            // empty line.
            return await GetFtpData(WebRequestMethods.Ftp.DownloadFile, file);
        }
        /// <summary>Gets lines of file names in FTP folder.</summary>
        public static async Task<List<string>> GetFileNamesFtp(bool isInTestMode)
        {
            // An empty file name makes the request target the device-type folder itself. The
            // listing yields one name per line.
            var filenamesFtp = await GetFtpData(WebRequestMethods.Ftp.ListDirectory,"");
            var files = new List<string>();
            // Keeps only names of four digits followed by a .hex ending, for example 0105.hex.
            // Other entries in the folder are ignored.
            files.AddRange(filenamesFtp.Where(x => Regex.IsMatch(x, @"^[0-9]{4}.hex$")));
            if (isInTestMode)
            {
                files.AddRange(filenamesFtp.Where(x => Regex.IsMatch(x, @"^[0-9]{6}.hex$")));//testing only
            }
            return files;
        }
        ///<summary> Gets FtpWebRequest. </summary>
        private static FtpWebRequest GetFtpRequest(string method, string fileName)
        {
            // The folder under the server path is named after the selected device's type, so each
            // device type has its own set of firmware files.
            var ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://firmware.example/PH/" + currentApp.AppSpecificData.AppWidthDataNotGen.SelectedDevice.DeviceType.ToString() + "/" + fileName);
            ftpRequest.Method = method;
            ftpRequest.Credentials = new NetworkCredential("<FTP_USER>", "<FTP_PASSWORD>");
            // Turns on TLS for the FTP connection. Certificate checks are done by the callback set
            // in GetFtpData.
            ftpRequest.EnableSsl = true;
            return ftpRequest;
        }

        /// <summary>Checks that the certificate is issued for the firmware server domain.</summary>
        private static bool IsFirmwareServerCertificate(X509Certificate certificate)
        {
            const string domain = "viaaurea.cz";
            // A missing certificate is rejected.
            if (certificate == null)
            {
                return false;
            }
            var dnsName = new X509Certificate2(certificate).GetNameInfo(X509NameType.DnsName, false);
            // A certificate without a DNS name is rejected.
            if (string.IsNullOrEmpty(dnsName))
            {
                return false;
            }
            // Accepts the exact domain or any subdomain of it, ignoring case. A name ending in "."
            // plus the domain passes; a name that only contains the domain somewhere else does
            // not.
            return string.Equals(dnsName, domain, StringComparison.OrdinalIgnoreCase)
                || dnsName.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Gets ftp data.</summary>
        private static async Task<List<string>> GetFtpData(string method, string fileName)
        {
            var lines = new List<string>();
            try
            {
                // ServicePointManager's callback applies to the whole process, and it is set again
                // on every call here. A chain with no errors passes. A name mismatch passes only
                // when IsFirmwareServerCertificate accepts the certificate. Any other error fails
                // the handshake, which ends in the catch below.
                ServicePointManager.ServerCertificateValidationCallback =
                   new RemoteCertificateValidationCallback(
                       (s, certificate, chain, sslPolicyErrors) =>
                       {
                           return sslPolicyErrors == SslPolicyErrors.None
                               || (sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch && IsFirmwareServerCertificate(certificate));
                       });
                var ftpRequest = GetFtpRequest(method, fileName);
                using (var response = (FtpWebResponse)await ftpRequest.GetResponseAsync())
                {
                    var stream = response.GetResponseStream();
                    if (stream == null)
                    {
                        return lines;
                    }
                    using (var reader = new StreamReader(stream))
                    {
                        string line;
                        // The loop ends at end of stream, where ReadLine returns null, or at the
                        // first empty line. Lines after a blank line are not read.
                        while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        {
                            lines.Add(line);
                        }
                    }
                }
                return lines;
            }
            catch
            {
                // Every failure, including rejected certificates and network errors, becomes an
                // empty list. DownloadMaxFirmware reads an empty list as failure.
                return new List<string>();
            }
        }
    }
}
