/*
 * Holds per-actor motion-capture state for a Unity object: a stream name set in the Inspector,
 * frame properties shown read-only, and the latest skeleton frame. copyData replaces the frame and
 * sets dataPending together under frameLock, so any reader taking the same lock sees both change
 * at once. ApplyBoneTransRot is an empty virtual hook that subclasses override to apply a frame's
 * bone data. The byte comparer and ReadOnlyAttribute are small helpers with no state.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;


namespace MelraTro
{
    /// <summary>
    /// 临时类，用于标识字典类中的字节数据需要唯一
    /// </summary>
    class ByteEqualityComparer : EqualityComparer<byte>
    {
        public override bool Equals(byte a1, byte a2)
        {
            return a1 == a2;
        }
        /// <summary>
        /// A byte's hash code is its own value, so equal bytes always hash alike, as the dictionary
        /// contract needs.
        /// </summary>
        public override int GetHashCode(byte a)
        {
            return a.GetHashCode();
        }
    }


    /// <summary>
    /// 声明为Unity属性
    /// </summary>
    public class ReadOnlyAttribute : PropertyAttribute { }

    /// <summary>
    /// 数据处理类
    /// </summary>
    public class SyritorModel : MonoBehaviour
    {
        //数据是否已接收
        [HideInInspector]
        public bool dataPending = false;

        [Tooltip("当前数据流的名称，需要从MotionVenus端复制过来。\n 设置方法：在MotionVenus左侧设备列表栏中，右键复制需要转发的套装列表表头名称，粘贴到此处。")]
        //名称
        public string ActorName;

        [HideInInspector]
        //套装动捕衣的udp流ID
        public uint suitNumber;

        //帧属性
        [Tooltip("数据帧的相关属性")]
        public FrameProperties frameProperties;

        //骨骼数据缓存
        [HideInInspector]
        public ActorFrameData actorFrameData = new ActorFrameData();

        // Guards actorFrameData and dataPending between the receive thread and Update
        protected readonly object frameLock = new object();

        [Serializable]
        public class FrameProperties
        {
            [Tooltip("帧序号，来自MotionVenus")]
            [ReadOnly]
            public uint frameNumber;

            [Tooltip("正在运行MotionVenus的PC机的IP地址")]
            [ReadOnly]
            public string serverIP;

            [Tooltip("正在运行MotionVenus的PC机的发送端口")]
            [ReadOnly]
            public uint serverPort;
            [ReadOnly]
            //MotionVenus 版本
            public string motionVenusSDKVersion;

            [Tooltip("数据协议的版本号")]
            [ReadOnly]
            public int prototolVersion;
            [ReadOnly]
            //骨骼模板
            public string skeletonTemplate;
            //调试信息
            [Tooltip("勾选：将在Console窗口输出程序的调试信息\n不勾选：隐藏程序的调试信息")]
            public bool printDebugLog = false;
        }

        public void copyData(ActorFrameData data)
        {
            lock (frameLock)
            {
                actorFrameData = data;
                // copyData never clears this flag. Repeated calls before a reader resets it just
                // overwrite the frame, so only the most recent one is kept.
                dataPending = true;
            }
        }

        /// <summary>
        /// The base version does nothing. Because the frame is passed by ref, an override can
        /// modify the caller's frame in place.
        /// </summary>
        public virtual void ApplyBoneTransRot(ref ActorFrameData data)
        {

        }
    }
}
