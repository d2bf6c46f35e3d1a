// Stand-in for the device the host talks to. It holds items keyed by command and field, the
// station lists and the communication log, loaded from device.txt beside the program, and
// answers each request from that state: reads give what it holds, writes change it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PCPRO;
using RENVINIX.Lyra;

namespace StandIn
{
    public static class Device
    {
        private const int Ok = 4096;

        private static readonly object sync = new object();
        private static Dictionary<string, string> items = new Dictionary<string, string>();
        private static Dictionary<string, List<string>> stations = new Dictionary<string, List<string>>();
        private static List<string[]> log = new List<string[]>();

        /// <summary>Loads the device's state and the host's settings from device.txt.</summary>
        public static void Connect()
        {
            lock (sync)
            {
                items = new Dictionary<string, string>();
                stations = new Dictionary<string, List<string>>();
                log = new List<string[]>();
                foreach (string line in File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(Device).Assembly.Location), "device.txt")))
                {
                    string[] f = line.Split('|');
                    switch (f[0])
                    {
                        case "set":
                            if (f[1] == "ConnectAccount") OPProperties.ConnectAccount = f[2];
                            if (f[1] == "Version") OPProperties.DeviceVersion = f[2];
                            if (f[1] == "MARKET") PCPRO.Common.Message.Market = f[2];
                            break;
                        case "item":
                            items[f[1] + "/" + f[2]] = f[3];
                            break;
                        case "station":
                            if (!stations.ContainsKey(f[1])) stations[f[1]] = new List<string>();
                            stations[f[1]].Add(f[2]);
                            break;
                        case "log":
                            log.Add(new[] { f[1], f[2] });
                            break;
                    }
                }
            }
        }

        /// <summary>The value the device holds for cmd/fd, or null.</summary>
        public static string Get(string cmd, string fd)
        {
            lock (sync)
            {
                string value;
                return items.TryGetValue(cmd + "/" + fd, out value) ? value : null;
            }
        }

        /// <summary>Replaces the request's items with the device's answers.</summary>
        public static void Answer(LISTREQUEST req)
        {
            lock (sync)
            {
                List<LISTREQUEST.Item> reply = new List<LISTREQUEST.Item>();
                foreach (LISTREQUEST.Item item in req.Items)
                {
                    if (item.Cmd.StartsWith("@STN"))
                    {
                        List<string> list;
                        if (!stations.TryGetValue(item.Cmd, out list) || list.Count == 0)
                        {
                            reply.Add(Reply(item, item.Fd, 1, ""));
                        }
                        else
                        {
                            reply.AddRange(list.Select(station => Reply(item, station, -1, "")));
                        }
                    }
                    else
                    {
                        reply.Add(AnswerItem(item));
                    }
                }
                req.Items = reply;
                req.ErrCode = Ok;
            }
        }

        private static LISTREQUEST.Item AnswerItem(LISTREQUEST.Item item)
        {
            string key = item.Cmd + "/" + item.Fd;
            string value;
            if (item.Cmd == "!WEB")
            {
                // The web server runs when either port is available.
                string status = Get("0B001", "21") == "0" || Get("0B101", "21") == "0" ? "2" : "0";
                items["E0C/01"] = status;
                return Reply(item, item.Fd, Ok, status);
            }
            if (item.Cmd == "@DL")
            {
                return Reply(item, item.Fd, Ok, Download(item.Sd));
            }
            if (item.Type == (int)Category.Setting)
            {
                items[key] = item.Sd;
                return Reply(item, item.Fd, 0, item.Sd);
            }
            if (item.Type == (int)Category.Set)
            {
                items.Remove(key);
                return Reply(item, item.Fd, 0, "");
            }
            if (key == "F61/00")
            {
                // The oldest and newest time of the log.
                List<string> times = log.Select(l => l[0]).OrderBy(t => t).ToList();
                return times.Count == 0 ? Reply(item, item.Fd, 1, "") : Reply(item, item.Fd, -1, times.First() + "-" + times.Last());
            }
            return items.TryGetValue(key, out value) ? Reply(item, item.Fd, -1, value) : Reply(item, item.Fd, 1, "");
        }

        /// <summary>Writes the log lines dated from F61/01 to F61/02 (all when empty) to path.</summary>
        private static string Download(string path)
        {
            string from = Get("F61", "01") ?? "";
            string to = Get("F61", "02") ?? "";
            IEnumerable<string> lines = log
                .Where(l => (from == "" || string.CompareOrdinal(l[0].Substring(0, 8), from) >= 0)
                         && (to == "" || string.CompareOrdinal(l[0].Substring(0, 8), to) <= 0))
                .Select(l => l[0] + " " + l[1]);
            File.WriteAllLines(path, lines);
            return path;
        }

        private static LISTREQUEST.Item Reply(LISTREQUEST.Item request, string fd, int msgCode, string sd)
        {
            return new LISTREQUEST.Item { Type = request.Type, Cmd = request.Cmd, Fd = fd, Sd = sd, MsgCode = msgCode };
        }
    }
}
