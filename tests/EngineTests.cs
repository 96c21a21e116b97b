using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Every test that runs frames shares the one engine loop, so they run one after another.
[Collection("Engine")]
public class EngineTests
{
    [Fact]
    public void RotateDelayTurnsOnlyAfterItsDelayAtItsSpeed()
    {
        EngineLoop.Reset();
        GameObject spinner = new GameObject("spinner");
        RotateDelay rotate = spinner.AddComponent<RotateDelay>();
        rotate.delay = 1f;
        rotate.speed = 90f;
        rotate.axis = Vector3.up;

        for (int i = 0; i < 10; i++) EngineLoop.Step(0.1f);
        Assert.Equal(Quaternion.identity, spinner.transform.rotation);

        // The delay counts from Start (the first frame, at 0.1 s); one second after it ends the
        // physics steps have turned it by about 90 degrees.
        for (int i = 0; i < 11; i++) EngineLoop.Step(0.1f);
        Assert.InRange(spinner.transform.eulerAngles.y, 85f, 95f);
    }

    [Fact]
    public void BillBoardTurnsWithTheMainCameraEachFrame()
    {
        EngineLoop.Reset();
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.AddComponent<Camera>();
        GameObject board = new GameObject("board");
        board.AddComponent<BillBoard>();
        EngineLoop.Step();

        cameraObject.transform.rotation = Quaternion.Euler(30f, 45f, 0f);
        EngineLoop.Step();
        Assert.Equal(cameraObject.transform.rotation, board.transform.rotation);
    }

    [Fact]
    public void PathSmoothingGoesStraightToTheLastPointInLineFromTheStartAndKeepsIt()
    {
        EngineLoop.Reset();
        AstarPath graph = new GameObject("graph").AddComponent<AstarPath>();
        // The cell between the start and the fourth point is blocked; the third is in line from the start.
        graph.FindNode(new Vector3(1f, 0f, 2f)).Walkable = false;
        PathSmoothing unit = new GameObject("unit").AddComponent<PathSmoothing>();
        Vector3[] path = { Vector3.zero, new Vector3(1f, 0f, 0f), new Vector3(2f, 0f, 0f), new Vector3(2f, 0f, 4f), new Vector3(4f, 0f, 4f) };

        Assert.Equal(new[] { path[0], path[2], path[3], path[4] }, unit.Smooth(path));
    }

    /// <summary>A net unit's move component, its path smoothing called on a path as found.</summary>
    class PathSmoothing : NetUnitMoveComponent
    {
        public Vector3[] Smooth(Vector3[] path)
        {
            ModifyPath_Simple(new List<Vector3>(path));
            return resultPath.ToArray();
        }
    }
}
