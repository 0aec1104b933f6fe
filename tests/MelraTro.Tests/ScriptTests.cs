/*
 * Covers two scripts: QuadJudge, which sorts a rotation into one of eight quadrants by where it
 * sends the x axis, and cameraCtl, which moves its camera while a key is held.
 */
using MelraTro;
using UnityEngine;
using Xunit;
using static MelraTro.QuadJudge.Quadrant_TypeDef;
using static UnityHost;

[Collection("Unity host")]
public class ScriptTests
{
    static QuadJudge.Quadrant_TypeDef Quad(Quaternion q)
    {
        // getQuadFromQuat takes w first, unlike the Quaternion constructor.
        return new QuadJudge().getQuadFromQuat(q.w, q.x, q.y, q.z);
    }

    [Fact]
    public void QuadrantIsWhereTheRotatedXAxisLands()
    {
        Assert.Equal(QUAD1, Quad(Quaternion.identity));
        // A half turn about z sends x to -x.
        Assert.Equal(QUAD2, Quad(new Quaternion(0, 0, 1, 0)));
        Assert.Equal(QUAD5, Quad(Euler(0, 90, 0)));
        // Z first turns the x axis up or down, then Y swings it forward or back.
        Assert.Equal(QUAD3, Quad(Euler(0, 30, 210)));
        Assert.Equal(QUAD4, Quad(Euler(0, -30, -30)));
        Assert.Equal(QUAD6, Quad(Euler(0, -30, 150)));
        Assert.Equal(QUAD7, Quad(Euler(0, -30, 210)));
        Assert.Equal(QUAD8, Quad(Euler(0, 30, -30)));
        // A quaternion of length 2 gives QUAD_CNT, not a quadrant.
        Assert.Equal(QUAD_CNT, Quad(new Quaternion(0, 2, 0, 0)));
    }

    [Fact]
    public void CameraFliesAlongItsOwnAxesAndSnapsBackOnSpace()
    {
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<cameraCtl>();
        camera.transform.localRotation = Euler(0, 90, 0);
        camera.SendMessage("Start");
        // At 0.1 s per frame, one Update moves 0.5 with W and 0.25 with Q, which is 5 and 2.5
        // units a second.
        Time.deltaTime = 0.1f;

        Hold(camera, KeyCode.W);
        // Turned 90 degrees about y, the camera's forward points along world x.
        Near(new Vector3(0.5f, 0, 0), camera.transform.position);
        Hold(camera, KeyCode.Q);
        Near(new Vector3(0.5f, 0.25f, 0), camera.transform.position);
        Hold(camera, KeyCode.Space);
        // Space snaps it to (0, 2, 3.5).
        Near(new Vector3(0, 2, 3.5f), camera.transform.position);
    }

    /// <summary>
    /// Holds a key for a single Update; releasing it in finally keeps a failed Update from leaving
    /// the key down in the shared Input for later tests.
    /// </summary>
    static void Hold(GameObject camera, KeyCode key)
    {
        Input.HoldKey(key, true);
        try
        {
            camera.SendMessage("Update");
        }
        finally
        {
            Input.HoldKey(key, false);
        }
    }
}
