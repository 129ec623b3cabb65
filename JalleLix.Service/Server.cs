/*
 * Runs a small HTTP endpoint on the loopback interface. It listens on a port chosen by the OS,
 * stores that port in the registry, and answers one request per connection on its own thread. Each
 * request body is parsed as URL-encoded form fields, and the Command field selects an action on
 * the owning Service. The actions include returning a scan list as XML, reloading settings,
 * pruning lists, recording a moved file, reporting status, saving a serial and requesting a scan.
 * Every reply uses status 200 and closes the connection. If the listener itself fails, a new
 * thread restarts the whole loop on a new port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Web;
using System.Collections.Specialized;

namespace JalleLix
{
    class Server
    {
        /// <summary>
        /// Sent back as the body of command 0. It also names the registry subkey that holds the
        /// port, so a client can find the port and confirm it reached this server.
        /// </summary>
        public const string GUID = "eba19853-37cc-4c68-aa0c-cbc3de8b1607";
        /// <summary>
        /// SendRespond looks up the reason phrase by code, so only these four codes can be sent.
        /// </summary>
        public static Dictionary<int, string> codes = new Dictionary<int, string>() { { 200, "OK" }, { 404, "Not Found" }, { 500, "Internal Server Error" }, { 501, "Not Implemented" } };
        public Service Service;

        public Server(Service value)
        {
            Service = value;
            // The accept loop runs on its own foreground thread, so the constructor returns
            // immediately.
            Thread accept_th = new Thread(AcceptClients);
            accept_th.Start();
        }

        static byte[] ImageToByte(Image img)
        {
            ImageConverter converter = new ImageConverter();
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }

        /// <summary>
        /// Builds Content-Length from the body's byte count, adds Connection: close and appends
        /// charset=utf-8 to every content type. It then sends the headers, sends the body and
        /// closes the socket. Send errors are swallowed.
        /// </summary>
        void SendRespond(Socket client, byte[] Content, string contentType, int code)
        {
            try
            {
                string responce = "HTTP/1.1 " + code.ToString() + " " + codes[code] + " \r\n" +
                    "Server: SET Web Server\r\n" +
                    "Content-Length: " + Content.Length.ToString() + "\r\n" +
                    "Connection: close\r\n" +
                     "Content-Type: " + contentType + "; charset=utf-8\r\n" +
                    "\r\n";
                client.Send(Encoding.UTF8.GetBytes(responce));
                client.Send(Content);
                client.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the port as a string value under the HKLM subkey named by GUID, creating the
        /// subkey if it does not exist.
        /// </summary>
        private void SavePort(string Port)
        {
            RegistryKey Key = Registry.LocalMachine;
            var SubKey = Key.CreateSubKey(@"SOFTWARE\Zennovo\JalleLix\" + GUID);
            SubKey.SetValue("Port", Port);
            SubKey.Close();
        }

        /// <summary>
        /// Returns the text "null" for a null list. Reading a FileInfo property can throw if the
        /// file is gone; this stops the loop, logs the error and serializes only the entries
        /// gathered so far.
        /// </summary>
        private string getFileInfoXML(List<FileInfo> files)
        {
            if (files == null) return "null";
            List<adcFileInfo> lm = new List<adcFileInfo>();
            
            try
            {
                foreach (FileInfo f in files)
                {
                    adcFileInfo fui = new adcFileInfo();
                    fui.Size = f.Length;
                    fui.FileName = f.FullName;
                    fui.Date = f.LastWriteTime;
                    lm.Add(fui);
                }
            }
            catch (Exception e)
            {
                Log log = new Log();
                log.Send("Lock foreach: " + e.Message);
            }

            string result = "null";

            StringBuilder stringWriter = new StringBuilder();
            XmlSerializer xml = new XmlSerializer(typeof(List<adcFileInfo>));
            using (XmlWriter writer = System.Xml.XmlWriter.Create(stringWriter))
            {
                xml.Serialize(writer, lm);
                result = stringWriter.ToString();
            }
            return result;
        }

        private void AcceptClients()
        {
            Log log = new Log();
            try
            {
            TcpListener httpSocket = new TcpListener(IPAddress.Parse("127.0.0.1"), 0);
            httpSocket.Start();
            // The real port is known only after Start, which is why it is saved here.
            SavePort(((IPEndPoint)httpSocket.LocalEndpoint).Port.ToString());
            while (true)
            {
                try
                {
                    // Clients are handled one at a time on this thread, so a slow client delays
                    // all the others.
                    Socket client = httpSocket.AcceptSocket();

                    byte[] buffer;
                    bool Demand = true;
                    string header = "";

					int contentLength = 0;
					byte[] dbuffer = new byte[0];

                    while (Demand)
                    {
						// The header is read one byte at a time so that nothing past the blank
						// line is consumed. The body is then read on its own, using the exact
						// Content-Length.
						buffer = new byte[1];
                        if (client.Receive(buffer, 0, 1, SocketFlags.None) == 0)
                        {
                            break;
                        }
                        header += Encoding.UTF8.GetString(buffer);
						if (header.Contains("\r\n\r\n"))
                        {
                            // The header match is case-sensitive and expects exactly one space
                            // after the colon. If the header is missing, the length is 0 and the
                            // body is empty. For example, "Content-Length: 16" reads the 16 bytes
                            // of "Command=1&Type=2".
                            Regex expression = new Regex("\r\nContent-Length: (.*?)\r\n");
                            Match match = expression.Match(header);
							contentLength= match.Success ? int.Parse(match.Groups[1].ToString()) : 0;
							Demand = false;

							dbuffer = new byte[contentLength];
							// The body may come in more than one segment; 0 means the client closed.
							for (int received = 0, n = 1; received < contentLength && n > 0; received += n)
								n = client.Receive(dbuffer, received, contentLength - received, SocketFlags.None);
						}
                    }

					string act = Encoding.UTF8.GetString(dbuffer);

					int Command = -1;
					int Type = -1;
					string Source = "";
					string Destanation = "";
					string Name = "";
					string SerialNumber = "";

					// ParseQueryString URL-decodes both names and values, so the body uses
					// query-string format without the leading '?'. Unknown keys are ignored. A
					// non-numeric Command or Type stays at -1, which leads to the "No command"
					// reply.
					NameValueCollection qscoll = HttpUtility.ParseQueryString(act);
					foreach (string key in qscoll.AllKeys)
					{

						if (key == "Command")
						{
							try
							{
								Command = Convert.ToInt32(qscoll[key]);
							}
							catch
							{
								Command = -1;
							}
						}

						if (key == "Type")
						{
							try
							{
								Type = Convert.ToInt32(qscoll[key]);
							}
							catch
							{
								Type = -1;
							}
						}

						if (key == "Source")
						{
							Source = qscoll[key];
						}

						if (key == "Destanation")
						{
							Destanation = qscoll[key];
						}

						if (key == "Name")
						{
							// Name and SerialNumber are upper-cased here, so Service receives them
							// only in upper case.
							Name = qscoll[key].ToUpper();
						}

						if (key == "SerialNumber")
						{
							SerialNumber = qscoll[key].ToUpper();
						}
					}

					switch (Command)
					{
						case 0:
							SendRespond(client, Encoding.UTF8.GetBytes(GUID), "text/plain", 200);
							break;
						// Type selects the list: 1 for temp, 2 for big, 3 for video. Each reply is
						// the XML for a copy of the list taken under the lock. Type 4 returns
						// fixed text, and any other type returns "No command".
						case 1: //results

							if (Type == 1)
							{
								List<FileInfo> tmpFiles = Service.getTempFiles();
								string contentXml = getFileInfoXML(tmpFiles);
								SendRespond(client, Encoding.UTF8.GetBytes(contentXml), "text/plain", 200);
							}
							else if (Type == 2)
							{
								List<FileInfo> bigFiles = Service.getBigFiles();
								string contentXml = getFileInfoXML(bigFiles);
								SendRespond(client, Encoding.UTF8.GetBytes(contentXml), "text/plain", 200);
							}
							else if (Type == 3)
							{
								List<FileInfo> videoFiles = Service.getVideoFiles();
								string contentXml = getFileInfoXML(videoFiles);
								SendRespond(client, Encoding.UTF8.GetBytes(contentXml), "text/plain", 200);
							}
							else if (Type == 4)
							{
								SendRespond(client, Encoding.UTF8.GetBytes("result duplicate files list."), "text/plain", 200);
							}
							else
							{
								SendRespond(client, Encoding.UTF8.GetBytes("No command"), "text/plain", 200);
							}
							break;
						case 2:
							Service.ReadConfig();
							SendRespond(client, Encoding.UTF8.GetBytes("OK"), "text/plain", 200);
							break;
						// Removes entries whose files no longer exist from the chosen list. An
						// unknown Type does nothing but still answers OK.
						case 3: //actualize
							switch (Type)
							{
								case 1: //actualize temp list
									Service.actualTempList();
									break;
								case 2: //actualize big list
									Service.actualBigList();
									break;
								case 3: //actualize video list
									Service.actualVideoList();
									break;
							}
							SendRespond(client, Encoding.UTF8.GetBytes("OK"), "text/plain", 200);
							break;
						// Only replaces Source with Destanation in the in-memory lists; the
						// service does not touch the file on disk.
						case 4: //move file
							Service.moveFile(Type, Source, Destanation);
							SendRespond(client, Encoding.UTF8.GetBytes("OK"), "text/plain", 200);
							break;
						case 5: //file removed
							SendRespond(client, Encoding.UTF8.GetBytes("OK"), "text/plain", 200);
							break;
						case 6: //status
							SendRespond(client, Encoding.UTF8.GetBytes(Service.getRegisterStatus()), "text/plain", 200);
							break;
						case 7: //save serial [name] [serial]
							Service.SaveSerialNumber(Name, SerialNumber);
							SendRespond(client, Encoding.UTF8.GetBytes("OK"), "text/plain", 200);
							break;
						// Sets the flag that makes the next timer tick scan; the reply is sent
						// without waiting for the scan.
						case 8:
							Service.searchNow();
							SendRespond(client, Encoding.UTF8.GetBytes("OK"), "text/plain", 200);
							break;
						default:
							SendRespond(client, Encoding.UTF8.GetBytes("No command"), "text/plain", 200);
							break;
					}
                }
                catch (Exception ec)
                {
                    // An error from one client is logged and the loop moves on to the next
                    // connection.
                    log.Send("AcceptSocket while: " + ec.Message);
                }
            }//while true
            }
            catch (Exception e)
            {
                // Reached when creating or starting the listener fails, or anything else outside
                // the per-client try fails. A new thread runs AcceptClients from the start, which
                // binds a new port and saves it again, and this thread then ends.
                Thread accept_th = new Thread(AcceptClients);
                accept_th.Start();

                log.Send("HTTP Service restart: " + e.Message);
            }
        }
    }
}
