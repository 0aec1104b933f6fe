/*
 * Runs one shared receiver for motion-capture frames from the native SDK and routes each frame to
 * the models registered for its actor. GetInstance builds the instance once and calls initRec.
 * initRec closes any open port, listens on UDP_receivePort and starts a thread running
 * mcReceiveMotionVenusSDKData only if listening succeeds. That thread polls for a frame and
 * converts its bytes into _KHS53PosAttitude_managed. It wraps the result in a new ActorFrameData
 * and hands that to every model whose ActorName equals the frame's avatar name. The model list is
 * shared with addModel and guarded by locking the list itself.
 */
using MelraTro;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;

namespace MelraTro
{
    public class SyritorNetFrameManager
    {

        /// <summary>
        /// The single instance. It is written only inside the lock in GetInstance, and the fast
        /// path reads it outside the lock.
        /// </summary>
        private static SyritorNetFrameManager uniqueInstance;
        /// <summary>
        /// Guards creation, so two threads calling GetInstance at once cannot both build an
        /// instance and both open the port.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// True only after ListenUDPPort returned 0. OnDisable closes the port only when this is
        /// set.
        /// </summary>
        bool motionVenusSDK_ConnectSuccess = false;
        /// <summary>
        /// The receiver thread. It stays null when listening failed, which is why both abort paths
        /// test for null.
        /// </summary>
        Thread tRx;

        /// <summary>
        /// The constructor sets this to 5001, and initRec reads it once right after construction.
        /// Assigning it later does not move the port that is already open.
        /// </summary>
        public int UDP_receivePort;

        /* *
         * - func : 创建socket连接
         * - input :
         * 1) nPort : 本机监听端口
         * - output :
         * 1) return 0 : 创建 UDP socket 成功
         * -1 : 创建 UDP socket 失败
         * -2 : 绑定 UDP socket 失败
         * -3 : 设置 socket 缓冲区失败
         * 2) 错误代码参考.md文件
         * */
        [DllImport("MotionVenusSDK_x64.dll", EntryPoint = "MotionVenusSDK_ListenUDPPort")]
        public static extern int MotionVenusSDK_ListenUDPPort(int nPort);

        /* *
         * - func : 关闭监听端口
         * - input : 无
         * - output : 0 : 关闭成功
         * -1 : 关闭失败
         * */
        [DllImport("MotionVenusSDK_x64.dll", EntryPoint = "MotionVenusSDK_CloseUDPPort")]
        public static extern int MotionVenusSDK_CloseUDPPort();

        /* *
         * - func : 检测是否有新帧（新数据或新数据接受完毕）
         * - input : actorName
         * - output :
         * 1) return false : 没有新帧
         * true : 有新帧
         * */
        [DllImport("MotionVenusSDK_x64.dll", EntryPoint = "MotionVenusSDK_isNewFramePending")]
        public static extern bool MotionVenusSDK_isNewFramePending(byte[] actorName);

        /* *
         * - func : 获取动捕数据帧
         * - input : actorName, pKHS53PosAttitude
         * - output :
         * 0 : 读取数据帧失败
         * > 0 : 读取的字节数
         * */
        [DllImport("MotionVenusSDK_x64.dll", EntryPoint = "MotionVenusSDK_GetSkeletonsFrame")]
        public static extern int MotionVenusSDK_GetSkeletonsFrame(byte[] actorName, byte[] pKHS53PosAttitude);

        /* *
         * - func : 获取SDK版本号
         * - output :
         * SDK版本号 : uint(4字节)
         * 解释 : 高两个字节表示主版本号 ; 低两个字节表示次版本号
         * */
        [DllImport("MotionVenusSDK_x64.dll", EntryPoint = "MotionVenusSDK_getVersion")]
        public static extern uint MotionVenusSDK_getVersion();

        /// <summary>
        /// Double-checked lazy creation. The outer test skips the lock once the instance exists,
        /// and the inner test stops a thread that waited on the lock from building a second one. If
        /// listening fails, the instance is still stored and returned without a thread, and later
        /// calls never retry.
        /// </summary>
        public static SyritorNetFrameManager GetInstance()
        {
            if (uniqueInstance == null)
            {
                lock (locker)
                {
                    if (uniqueInstance == null)
                    {
                        uniqueInstance = new SyritorNetFrameManager();
                        // Runs inside the lock, so the port is opened and the thread started
                        // before any other caller can get the instance.
                        uniqueInstance.initRec();
                    }
                }
            }

            return uniqueInstance;
        }

        /// <summary>
        /// 是否自动检测SyritorModelPose实例
        /// </summary>
        public bool autoDetectMocapModels = true;
        /// <summary>
        /// 全身动捕脚本绑定的模型列表，脚本会在程序启动时在整个场景中自动查找
        /// </summary>
        [Tooltip("全身动捕脚本绑定的模型列表，脚本会在程序启动时在整个场景中自动查找")]
        public List<SyritorModelPose> FH_FullBodyPlayerList = new List<SyritorModelPose>();

        /// <summary>
        /// 构造函数
        /// </summary>
        SyritorNetFrameManager()
        {
            UDP_receivePort = 5001;
            // Field initializers run before this body, so the flag is true here and the list is
            // already empty when Clear runs.
            if (autoDetectMocapModels == true)
            {
                FH_FullBodyPlayerList.Clear();
            }
        }

        /// <summary>
        /// 添加动捕模型
        /// </summary>
        /// <param name="obj"></param>
        public void addModel(UnityEngine.Object obj)
        {
            // Anything that is not a SyritorModelPose throws InvalidCastException here.
            lock (FH_FullBodyPlayerList)
            {
                // Locks the same list that the receiver thread locks while copying it. A model
                // added twice is stored twice and gets each matching frame twice.
                FH_FullBodyPlayerList.Add((SyritorModelPose)obj);
            }
        }



        void Start()
        {
        }

        void OnGUI()
        {

        }

        /// <summary>
        /// Closes first so a port the SDK still holds is released before binding again; that result
        /// is only logged. Any nonzero listen result leaves the flag false and starts no thread,
        /// and the code is logged either way.
        /// </summary>
        void initRec()
        {
            int nRst = MotionVenusSDK_CloseUDPPort();
            if (nRst == 0)
            {
                Debug.Log("MotionVenusSDK_CloseUDPPort");
            }

            nRst = MotionVenusSDK_ListenUDPPort(UDP_receivePort);
            if (nRst == 0)
            {
                motionVenusSDK_ConnectSuccess = true;
                tRx = new Thread(mcReceiveMotionVenusSDKData);
                tRx.Start();
            }

            Debug.Log("motionVenusSDK_ConnectResult " + nRst);
        }



        /// <summary>
        /// Loops with no wait between polls and ends only when the thread is aborted.
        /// </summary>
        void mcReceiveMotionVenusSDKData()
        {
            while (true)
            {
                // One-byte buffer handed to both SDK calls; this code never reads its contents.
                byte[] actorName= new byte[1];
                if (MotionVenusSDK_isNewFramePending(actorName) == true)
                {
                    // A new instance for every frame, as the models keep the one they are handed.
                    ActorFrameData lastFrameData = new ActorFrameData();

                    // Sized to the marshalled size of the managed frame struct. Its Pack = 1
                    // layout makes that size the frame's byte count with no padding.
                    byte[] pKHS53PosAttitude= new byte[Marshal.SizeOf(typeof(_KHS53PosAttitude_managed))];
                    // The returned byte count is not used; the conversion below reads the whole
                    // buffer.
                    MotionVenusSDK_GetSkeletonsFrame(actorName, pKHS53PosAttitude);
                    // The buffer is exactly the struct size, so bytesToStruct copies rather than
                    // returning null, and the cast unboxes the result.
                    _KHS53PosAttitude_managed pKHS53PosAttitude_managed = (_KHS53PosAttitude_managed)bytesToStruct(pKHS53PosAttitude, typeof(_KHS53PosAttitude_managed));

                    // The same struct is read again below for the avatar name.
                    lastFrameData.handleMotionVenusSDK(ref pKHS53PosAttitude_managed);
                    SyritorModelPose[] players;
                    lock (FH_FullBodyPlayerList)
                    {
                        // Iterates a copy taken under the lock, so addModel can run meanwhile and
                        // no lock is held while models take the data.
                        players = FH_FullBodyPlayerList.ToArray();
                    }
                    foreach (var player in players)
                    {
                        if (player != null)
                        {
                            byte[] avatarName = pKHS53PosAttitude_managed.hdr.AvatarName;
                            // Clamps the declared length to the 64-byte array. A length byte of
                            // 200 decodes 64 bytes, and a length of 0 gives an empty string.
                            int avatarNameLength = Math.Min(pKHS53PosAttitude_managed.hdr.AvatarNameLength, avatarName.Length);
                            string targetName = new ASCIIEncoding().GetString(avatarName, 0, avatarNameLength);
                            // Ordinal, case-sensitive comparison. A model whose ActorName is null
                            // never matches, because the decoded name is never null.
                            if (string.Equals(player.ActorName, targetName))
                            {
                                // Every matching model gets the same ActorFrameData object, so one
                                // actor's frame can drive several models.
                                player.copyData(lastFrameData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Aborts the receiver thread if one was started; the UDP port is not closed here.
        /// </summary>
        void OnApplicationQuit()
        {
            if (tRx != null)
            {
                tRx.Abort();
            }
            Debug.Log("OnApplicationQuit...");
        }

        /// <summary>
        /// Aborts the thread, then closes the port only if listening had succeeded. Both branches
        /// log the SDK return code in the same message.
        /// </summary>
        public void OnDisable()
        {
            if (tRx != null)
            {
                tRx.Abort();
                Debug.Log("[SyritorNetFrameManager] Close rx thread...");
            }
            if (motionVenusSDK_ConnectSuccess == true)
            {
                int nRst = MotionVenusSDK_CloseUDPPort();
                if (nRst == 0)
                {
                    Debug.Log("[SyritorNetFrameManager] MotionVenusSDK_CloseUDPPort return " + nRst);
                }
                else
                {
                    Debug.Log("[SyritorNetFrameManager] MotionVenusSDK_CloseUDPPort return " + nRst);
                }
            }
        }

        /// <summary>
        /// 摆正动捕模型
        /// </summary>
        public void MakeAllActorOnFloor()
        {
            // Calls calculateBias on each registered model's keepActorOnFloor component, in list
            // order.
            foreach (var player in FH_FullBodyPlayerList)
            {
                player.locationAdjust.keepActorOnFloor.calculateBias();
            }
        }

        /// <summary>
        /// 设置模型的额外偏转量
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public void SetAdditionRot(float x, float y, float z)
        {
            // Each value is cast to int, which truncates toward zero: 12.9 becomes 12 and -3.7
            // becomes -3.
            foreach (var player in FH_FullBodyPlayerList)
            {
                player.rotationAdjust.bodyX = (int)x;
                player.rotationAdjust.bodyY = (int)y;
                player.rotationAdjust.bodyZ = (int)z;
            }
        }

        /// <summary>
        /// Copies the first Marshal.SizeOf(type) bytes into unmanaged memory, lets PtrToStructure
        /// build a managed copy including the by-value arrays, and then frees that memory. A
        /// shorter buffer returns null, and trailing extra bytes are ignored.
        /// </summary>
        public static object bytesToStruct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            if (bytes.Length < size)
                return null;
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);
            object obj = Marshal.PtrToStructure(structPtr, type);
            Marshal.FreeHGlobal(structPtr);
            return obj;
        }
    }
}
