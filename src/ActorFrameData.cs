using UnityEngine;

namespace MelraTro
{
    /// <summary>
    /// One received frame, with the values that the model derives from its header.
    /// </summary>
    public class ActorFrameData
    {
        public _KHS53PosAttitude_managed local_KHS53PosAttitude_managed;

        public Vector3 leftHandThumbAddEuler;

        /// <summary>
        /// The left thumb mirrored as AddFigureAngle mirrors it: Y and Z negated.
        /// </summary>
        public Vector3 rightHandThumbAddEuler;

        public float hipHeight;

        public void handleMotionVenusSDK(ref _KHS53PosAttitude_managed frame)
        {
            local_KHS53PosAttitude_managed = frame;
            hipHeight = frame.hdr.hipHeight;
            float[] thumb = frame.hdr.thumb0AddEuler;
            leftHandThumbAddEuler = new Vector3(thumb[0], thumb[1], thumb[2]);
            rightHandThumbAddEuler = new Vector3(thumb[0], -thumb[1], -thumb[2]);
        }
    }
}
