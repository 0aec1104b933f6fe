using System.Runtime.InteropServices;

namespace MelraTro
{
    /// <summary>
    /// The Pack=1 sequential layout sets the byte offsets read from the SDK buffer. Its marshaled
    /// size also sizes the receive buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct _KHS53PosAttitude_managed
    {
        // header of stream frame
        public _stream_header_managed hdr;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)SyritorSkeletonName.kinemHumanSkeleton53Index.NumOfBones)]
        public _SingleSkeleton_managed[] skeletons;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] remoteIP;   /* The machine send this data :0.0.0.0 means local host , range 0 ~ 255 each byte  */
        public uint remotePort;   /* udp 通信端口 */

        /*if remoteIP and remotePort is all zero , then means this data is from localhost "*/

        //fillup version info
        public uint sdkVersion;
    }
}
