/*
 * A minimal SMTP server for tests that stores every message it receives. The constructor starts
 * the listener and a background accept loop, which hands each connection to its own background
 * thread running Serve. Serve answers every command with a success reply, and keeps the lines sent
 * after DATA in m_Messages under a lock. Tests read Port to point the exporter at the sink, then
 * call Wait or Messages, which return copies of the stored messages. Dispose stops the listener,
 * which ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BellaVio.Tests.Support
{
  /// <summary>
  /// A plain SMTP server on 127.0.0.1 that keeps each message it receives as its MIME text
  /// </summary>
  public sealed class SmtpSink : IDisposable
  {
    /// <summary>
    /// Port 0 lets the OS pick a free loopback port, which Port reads back once the listener has
    /// started.
    /// </summary>
    private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    private readonly List<string> m_Messages = new List<string>();

    public SmtpSink()
    {
      m_Listener.Start();
      new Thread(Accept) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

    /// <summary>
    /// Waits up to ten seconds for the count of messages
    /// </summary>
    public List<string> Wait(int count)
    {
      // 100 polls of 100 ms; it returns whatever has arrived, so callers must check the count
      // themselves.
      for (int i = 0; i < 100 && Messages.Count < count; i++)
      {
        Thread.Sleep(100);
      }
      return Messages;
    }

    public List<string> Messages
    {
      get { lock (m_Messages) { return new List<string>(m_Messages); } }
    }

    private void Accept()
    {
      try
      {
        for (; ; )
        {
          // After Stop this call throws, which is how the loop below ends.
          TcpClient client = m_Listener.AcceptTcpClient();
          new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
      }
      catch (Exception)
      {
        // stopped
      }
    }

    private void Serve(TcpClient client)
    {
      using (client)
      using (NetworkStream stream = client.GetStream())
      {
        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
        StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
        writer.WriteLine("220 localhost ready");
        string line;
        while ((line = reader.ReadLine()) != null)
        {
          // Only the first four characters are compared, so "MAIL FROM:<...>" reads as "MAIL" and
          // a line shorter than four is taken whole.
          string command = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
          if (command == "DATA")
          {
            writer.WriteLine("354 end with <CRLF>.<CRLF>");
            StringBuilder data = new StringBuilder();
            while ((line = reader.ReadLine()) != null && line != ".")
            {
              // Undoes dot-stuffing, so a body line sent as "..x" is stored as ".x"; every stored
              // line ends in CRLF.
              data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
            }
            lock (m_Messages)
            {
              m_Messages.Add(data.ToString());
            }
            writer.WriteLine("250 queued");
          }
          else if (command == "QUIT")
          {
            writer.WriteLine("221 bye");
            return;
          }
          else
          {
            // EHLO, MAIL, RCPT, RSET and anything else all get a 250 reply, so no sender or
            // recipient is ever refused.
            writer.WriteLine("250 ok");
          }
        }
      }
    }

    public void Dispose()
    {
      m_Listener.Stop();
    }
  }
}
