// The capture PC's stand-in, as the program that sends frames can't be had here. It reads frames
// from a text file, one a line, and sends each as one UDP datagram: the bytes of
// _KHS53PosAttitude_managed up to remoteIP, as the SDK receives them.
// Usage: CaptureSender.exe FILE [HOST [PORT]], with 127.0.0.1 and 5001 by default.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace MelraTro.CaptureSender
{
    public static class FrameFile
    {
        /// <summary>
        /// A frame from one line of KEY=VALUE words, separated by white space. KEY names a field
        /// of _stream_header_managed, or BONE.FIELD a field of one bone's _SingleSkeleton_managed,
        /// the bone named as in kinemHumanSkeleton53Index; a list is comma separated. A bone left
        /// out gets the identity.
        /// </summary>
        public static _KHS53PosAttitude_managed ParseFrame(string line)
        {
            Type frameType = typeof(_KHS53PosAttitude_managed);
            _KHS53PosAttitude_managed frame = (_KHS53PosAttitude_managed)SyritorNetFrameManager.bytesToStruct(new byte[Marshal.SizeOf(frameType)], frameType);
            foreach (_SingleSkeleton_managed bone in frame.skeletons)
                bone.quat_xyzw[3] = 1;
            object header = frame.hdr;
            foreach (string word in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = word.Split(new[] { '=' }, 2);
                int dot = pair[0].IndexOf('.');
                if (dot < 0)
                {
                    Set(header, pair[0], pair[1]);
                    continue;
                }
                int index = (int)Enum.Parse(typeof(SyritorSkeletonName.kinemHumanSkeleton53Index), pair[0].Substring(0, dot));
                object bone = frame.skeletons[index];
                Set(bone, pair[0].Substring(dot + 1), pair[1]);
                frame.skeletons[index] = (_SingleSkeleton_managed)bone;
            }
            frame.hdr = (_stream_header_managed)header;
            return frame;
        }

        public static byte[] FrameBytes(_KHS53PosAttitude_managed frame)
        {
            Type frameType = typeof(_KHS53PosAttitude_managed);
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(frameType));
            Marshal.StructureToPtr(frame, buffer, false);
            byte[] bytes = new byte[(int)Marshal.OffsetOf(frameType, "remoteIP")];
            Marshal.Copy(buffer, bytes, 0, bytes.Length);
            Marshal.FreeHGlobal(buffer);
            return bytes;
        }

        static void Set(object target, string fieldName, string value)
        {
            FieldInfo field = target.GetType().GetField(fieldName);
            if (field == null)
                throw new FormatException("No frame field " + fieldName);
            Array array = field.GetValue(target) as Array;
            if (fieldName == "AvatarName")
            {
                byte[] name = Encoding.ASCII.GetBytes(value);
                Array.Copy(name, array, Math.Min(name.Length, array.Length));
                target.GetType().GetField("AvatarNameLength").SetValue(target, (byte)name.Length);
            }
            else if (array != null)
            {
                string[] items = value.Split(',');
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(Convert.ChangeType(items[i], array.GetType().GetElementType(), CultureInfo.InvariantCulture), i);
            }
            else
            {
                field.SetValue(target, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }

    static class Program
    {
        const int FramesPerSecond = 10;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: CaptureSender.exe FILE [HOST [PORT]]");
                return 2;
            }
            string host = args.Length > 1 ? args[1] : "127.0.0.1";
            int port = args.Length > 2 ? int.Parse(args[2]) : 5001;
            using (UdpClient client = new UdpClient())
            {
                foreach (string line in File.ReadAllLines(args[0]))
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        continue;
                    byte[] datagram = FrameFile.FrameBytes(FrameFile.ParseFrame(line));
                    client.Send(datagram, datagram.Length, host, port);
                    Console.WriteLine("sent " + line);
                    Thread.Sleep(1000 / FramesPerSecond);
                }
            }
            return 0;
        }
    }
}
