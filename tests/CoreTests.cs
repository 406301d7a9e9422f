/*
 * Exercises the small utility types on their own: swipe classification, saved data files, a
 * start/stop time counter, an object pool, effect coroutines, an orbiting rotator and the
 * component that survives scene loads. Each test builds its objects directly on the fresh engine
 * from EngineTest. Time moves only through Engine.Frame, so frame counts decide how far the
 * coroutines and movement have run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Pelravel;
using Pelravel.Utility;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoreTests : EngineTest
{
    /// <summary>
    /// An empty component whose only job is to host the effect coroutines, because StartCoroutine
    /// needs a MonoBehaviour.
    /// </summary>
    private class Runner : MonoBehaviour
    {
    }

    [Fact]
    public void SwipeGivesTheDirectionAndAShortMoveIsATap()
    {
        // The longer axis decides the direction: (100, 10) is Right and (-10, -100) is Down, while
        // the short (5, 5) move counts as a Tap.
        Assert.Equal(SwipeDirection.Right, Swipe.GetDirection(Vector3.zero, new Vector3(100f, 10f, 0f)));
        Assert.Equal(SwipeDirection.Left, Swipe.GetDirection(Vector3.zero, new Vector3(-100f, 0f, 0f)));
        Assert.Equal(SwipeDirection.Up, Swipe.GetDirection(Vector3.zero, new Vector3(0f, 100f, 0f)));
        Assert.Equal(SwipeDirection.Down, Swipe.GetDirection(Vector3.zero, new Vector3(-10f, -100f, 0f)));
        Assert.Equal(SwipeDirection.Tap, Swipe.GetDirection(Vector3.zero, new Vector3(5f, 5f, 0f)));
        // Direction keeps the result of the latest GetDirection call, which here is the tap.
        Assert.Equal(SwipeDirection.Tap, Swipe.Direction);
    }

    [Fact]
    public void DataFileLoadsWhatWasSavedAndNothingForAMissingFile()
    {
        // A "/" folder puts the file straight under dataPath, which EngineTest sets as the
        // persistent data path for this test.
        DataFile.Save("/", "numbers", new List<int> { 3, 1, 4 });

        Assert.True(DataFile.Load("/", "numbers", out List<int> numbers));
        Assert.Equal(new[] { 3, 1, 4 }, numbers);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dataPath, "numbers")));
        // A missing file returns false and leaves the out list null rather than empty.
        Assert.False(DataFile.Load("/", "missing", out List<int> missing));
        Assert.Null(missing);
    }

    [Fact]
    public void DateTimeCounterAddsUpEachStartStopAndResets()
    {
        var counter = new DateTimeCounter();
        counter.Start();
        // The 30 ms sleeps give each interval a lower bound to assert on.
        Thread.Sleep(30);
        counter.Stop();
        TimeSpan first = counter.LastElapsedTime;
        counter.Start();
        Thread.Sleep(30);
        counter.Stop();

        Assert.True(first.TotalMilliseconds >= 30);
        // The total is the sum of both intervals, and the current span reads zero while the
        // counter is stopped.
        Assert.Equal(first + counter.LastElapsedTime, counter.TotalElapsedTime);
        Assert.Equal(TimeSpan.Zero, counter.CurrentElapsedTime);
        counter.Reset();
        Assert.Equal(TimeSpan.Zero, counter.TotalElapsedTime);
    }

    [Fact]
    public void ObjectRecyclerHandsOutAnInactiveObjectAndGrowsWhenAllAreActive()
    {
        // Builds a pool of two under the Pool parent; the first free object is the first list
        // entry, still inactive.
        var recycler = new ObjectRecycler(new GameObject("Pool"), new GameObject("Bullet"), 2);

        GameObject free = recycler.GetFreeObject;
        Assert.Same(recycler.ObjectList[0], free);
        Assert.False(free.activeSelf);

        // With both objects active there is no free one, so the next request adds a third object
        // that is already active.
        recycler.SetActive(true);
        GameObject extra = recycler.GetFreeObject;
        Assert.Equal(3, recycler.Count);
        Assert.True(extra.activeSelf);
        Assert.Equal(3, recycler.ActiveObjects.Count);
    }

    [Fact]
    public void EffectCoroutinesReachTheirEndValuesAndCallBack()
    {
        var runner = new GameObject("Runner").AddComponent<Runner>();
        var rect = new GameObject("Rect", typeof(RectTransform)).GetComponent<RectTransform>();
        var image = rect.gameObject.AddComponent<UnityEngine.UI.Image>();
        int callbacks = 0;
        runner.StartCoroutine(Effect.MoveTransform(runner.transform, Vector3.zero, new Vector3(2f, 0f, 0f), new Vector3(4f, 1f, 0f), 0.1f, () => callbacks++));
        runner.StartCoroutine(Effect.ScaleRect(rect, Vector3.one, Vector3.zero, 0.1f, () => callbacks++));
        runner.StartCoroutine(Effect.LerpImageColor(image, Color.black, Color.white, 0.1f, () => callbacks++));

        // Three frames are too few for any 0.1 s effect to finish. The twenty frames after are
        // enough, and each callback then runs once.
        Engine.Frame(3);
        Assert.Equal(0, callbacks);
        Engine.Frame(20);

        Assert.Equal(3, callbacks);
        // The transform has to end on the last of the three points it was given.
        Assert.Equal(new Vector3(4f, 1f, 0f), runner.transform.position);
        Assert.Equal(Vector3.zero, rect.localScale);
        Assert.Equal(Color.white, image.color);
    }

    [Fact]
    public void RotateObjectOrbitsTheWayItsDirectionSays()
    {
        Vector3 Orbit(RotationDirection direction)
        {
            var go = new GameObject("Orbiter " + direction);
            // Built inactive so that rotate and direction are in place before the component first
            // runs.
            go.SetActive(false);
            Engine.Set(go.AddComponent<RotateObject>(), ("rotate", true), ("direction", direction));
            go.SetActive(true);
            Engine.Frame(10);
            return go.transform.localPosition;
        }

        Vector3 right = Orbit(RotationDirection.Right);
        Vector3 left = Orbit(RotationDirection.Left);

        // After ten frames both orbiters sit 10 units from the origin with the same x, mirrored in
        // y.
        Assert.Equal(10f, right.magnitude, 3);
        Assert.True(right.y < 0f, "Right turns clockwise with the default negative speed");
        Assert.True(left.y > 0f);
        Assert.Equal(right.x, left.x, 3);
    }

    [Fact]
    public void DontDestroyKeepsTheFirstAndDestroysTheSecond()
    {
        Engine.RegisterScene("Empty", () => { });
        var first = new GameObject("First");
        first.AddComponent<DontDestroy>();
        var second = new GameObject("Second");
        second.AddComponent<DontDestroy>();

        var plain = new GameObject("Plain");

        // The second DontDestroy is destroyed as soon as it is added, which Unity's null
        // comparison reports as null.
        Assert.True(second == null);
        SceneManager.LoadScene("Empty");
        Assert.False(first == null);
        // Loading the empty scene removes the ordinary object but keeps the first kept one.
        Assert.True(plain == null);
    }
}
