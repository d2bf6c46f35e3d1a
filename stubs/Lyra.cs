// Stand-in for the host's request library (namespace RENVINIX.Lyra): only the members the
// plug-in calls.
using System.Collections.Generic;
using System.Threading;

namespace RENVINIX.Lyra
{
    /// <summary>A request to the device, told apart from others by its RequestID.</summary>
    public interface IReqIdenti
    {
        string RequestID { get; }
    }

    /// <summary>Kinds of request message.</summary>
    public static class PAM
    {
        public const int ReqMessage = 1;
    }

    /// <summary>Item types of a write: Setting stores a value, Set resets the item.</summary>
    public enum Category
    {
        Setting = 2,
        Set = 3
    }

    /// <summary>
    /// A list of items (command CMD, field FD, value SD) sent to the device. The device replaces
    /// the items with its answers, each with a MSGCode, and sets ErrCode for the whole list.
    /// </summary>
    public class LISTREQUEST : IReqIdenti
    {
        internal class Item
        {
            public int Type;
            public string Cmd;
            public string Fd;
            public string Sd;
            public int MsgCode;
        }

        private static int lastID;

        internal List<Item> Items = new List<Item>();

        public string RequestID { get; } = Interlocked.Increment(ref lastID).ToString();

        public int ErrCode { get; internal set; }

        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>A read of one item.</summary>
        public void AddtoList(string cmd, string fd)
        {
            AddtoList(0, cmd, fd, "");
        }

        /// <summary>A write without a value (Category.Set resets the item).</summary>
        public void AddtoList(int type, string cmd, string fd)
        {
            AddtoList(type, cmd, fd, "");
        }

        /// <summary>A write of a value (Category.Setting stores it).</summary>
        public void AddtoList(int type, string cmd, string fd, string sd)
        {
            Items.Add(new Item { Type = type, Cmd = cmd, Fd = fd, Sd = sd });
        }

        public string CMD(int index)
        {
            return Items[index].Cmd;
        }

        public string FD(int index)
        {
            return Items[index].Fd;
        }

        public string SD(int index)
        {
            return Items[index].Sd;
        }

        public int MSGCode(int index)
        {
            return Items[index].MsgCode;
        }
    }
}
