// The start: a console program that does Unity's part for the scripts in src/. It builds a
// small scene in code, binds the bones as the inspector would, sends Awake, OnEnable and Start,
// then Update at about 60 frames a second, and OnDisable at the end.
// Usage: MelraTro.Example.exe [SECONDS [ACTORNAME]]; keys w a s d q e and space, each line
// ended with Enter, are held for one frame. It stops after SECONDS or when standard input ends.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using Bone = MelraTro.SyritorSkeletonName.kinemHumanSkeleton53Index;

namespace MelraTro.Example
{
    public static class Scene
    {
        /// <summary>
        /// Bone slot, parent slot (-1: the model root) and offset from the parent in metres: the
        /// hips a metre up, the right side towards -x and the toes on the ground below the hips.
        /// </summary>
        static readonly float[,] Bones =
        {
            { 0, -1, 0, 1, 0 },
            { 1, 0, 0, 0.1f, 0 },
            { 2, 1, 0, 0.1f, 0 },
            { 3, 2, 0, 0.1f, 0 },
            { 4, 3, 0, 0.1f, 0 },
            { 5, 4, 0, 0.15f, 0 },
            { 6, 5, 0, 0.1f, 0 },
            { 7, 4, -0.05f, 0.1f, 0 },
            { 8, 7, -0.12f, 0, 0 },
            { 9, 8, -0.28f, 0, 0 },
            { 10, 9, -0.25f, 0, 0 },
            { 11, 10, -0.03f, 0, 0.03f },
            { 26, 4, 0.05f, 0.1f, 0 },
            { 27, 26, 0.12f, 0, 0 },
            { 28, 27, 0.28f, 0, 0 },
            { 29, 28, 0.25f, 0, 0 },
            { 30, 29, 0.03f, 0, 0.03f },
            { 45, 0, -0.1f, -0.05f, 0 },
            { 46, 45, 0, -0.42f, 0 },
            { 47, 46, 0, -0.43f, 0 },
            { 48, 47, 0, -0.1f, 0.12f },
            { 49, 0, 0.1f, -0.05f, 0 },
            { 50, 49, 0, -0.42f, 0 },
            { 51, 50, 0, -0.43f, 0 },
            { 52, 51, 0, -0.1f, 0.12f },
        };

        /// <summary>
        /// A model root holding a SyritorModelPose, with a small humanoid skeleton under it whose
        /// bones are named from the given table. The bones are not bound yet.
        /// </summary>
        public static SyritorModelPose BuildModel(string[] boneNames)
        {
            GameObject root = new GameObject("Model");
            SyritorModelPose model = root.AddComponent<SyritorModelPose>();
            Dictionary<int, Transform> made = new Dictionary<int, Transform>();
            for (int i = 0; i < Bones.GetLength(0); i++)
            {
                int slot = (int)Bones[i, 0];
                int parent = (int)Bones[i, 1];
                GameObject bone = new GameObject(boneNames[slot]);
                bone.transform.SetParent(parent < 0 ? root.transform : made[parent], false);
                bone.transform.localPosition = new Vector3(Bones[i, 2], Bones[i, 3], Bones[i, 4]);
                made[slot] = bone.transform;
            }
            return model;
        }
    }

    static class Program
    {
        static readonly Dictionary<char, KeyCode> KeyFor = new Dictionary<char, KeyCode>
        {
            { 'w', KeyCode.W }, { 'a', KeyCode.A }, { 's', KeyCode.S }, { 'd', KeyCode.D },
            { 'q', KeyCode.Q }, { 'e', KeyCode.E }, { ' ', KeyCode.Space },
        };

        static readonly ConcurrentQueue<string> typedLines = new ConcurrentQueue<string>();
        static volatile bool inputEnded;

        static int Main(string[] args)
        {
            double seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : double.PositiveInfinity;
            SyritorModelPose model = Scene.BuildModel(SyritorSkeletonName.mixAnimSkeletonNames);
            if (args.Length > 1)
                model.ActorName = args[1];
            model.locationAdjust.keepActorOnFloor.enable = true;
            GameObject marker = new GameObject("ColorIdentifier");
            marker.AddComponent<MeshRenderer>();
            model.colorIdentifier.obj = marker;
            GameObject camera = new GameObject("Camera");
            camera.AddComponent<cameraCtl>();
            GameObject[] scene = { model.gameObject, marker, camera };

            model.FindAllSkeletons();
            foreach (string message in new[] { "Awake", "OnEnable", "Start" })
                foreach (GameObject obj in scene)
                    obj.SendMessage(message);

            new Thread(ReadKeys) { IsBackground = true }.Start();
            Time.deltaTime = 1f / 60;
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < seconds && !(inputEnded && typedLines.IsEmpty))
            {
                string line;
                bool typed = typedLines.TryDequeue(out line);
                if (typed)
                    foreach (char c in line)
                        if (KeyFor.ContainsKey(c))
                            Input.HoldKey(KeyFor[c], true);

                bool framePending = model.dataPending;
                foreach (GameObject obj in scene)
                    obj.SendMessage("Update");
                if (framePending)
                    PrintFrame(model);
                if (typed)
                {
                    Console.WriteLine("camera " + camera.transform.position);
                    foreach (KeyCode key in KeyFor.Values)
                        Input.HoldKey(key, false);
                }
                Thread.Sleep(1000 / 60);
            }

            foreach (GameObject obj in scene)
                obj.SendMessage("OnDisable");
            return 0;
        }

        static void ReadKeys()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                typedLines.Enqueue(line);
            inputEnded = true;
        }

        static void PrintFrame(SyritorModelPose model)
        {
            SyritorModel.FrameProperties frame = model.frameProperties;
            Transform[] bones = model.skeletonTransforms;
            Console.WriteLine("frame {0} from {1}:{2} template {3} sdk {4} hips {5} rightArm {6} leftArm {7} head {8}",
                frame.frameNumber, frame.serverIP, frame.serverPort, frame.skeletonTemplate, frame.motionVenusSDKVersion,
                bones[(int)Bone.Hips].position, bones[(int)Bone.RightArm].localRotation.eulerAngles,
                bones[(int)Bone.LeftArm].localRotation.eulerAngles, bones[(int)Bone.Head].localRotation.eulerAngles);
        }
    }
}
