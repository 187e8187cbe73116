/*
 * Checks track generation: the Infinite MapManager path is closed, its points sit under MapManager
 * about 1.1 apart and carry two mesh vertices each, and a different seed moves them. The tutorial
 * keeps its own seven segments, and PathPlacer puts a sphere at each evenly spaced point.
 */
using System.Linq;
using PathCreation.Examples;
using UnityEngine;
using Xunit;

public class TrackTests
{
    [Fact]
    public void Infinite_lays_a_random_closed_loop_of_track_points_a_spacing_apart()
    {
        Game.Open();
        Game.Load("Infinite");
        var map = GameObject.Find("MapManager");
        var points = map.GetComponent<randomCreator>().points;
        Assert.True(map.GetComponent<PathCreator>().path.IsClosed);
        Assert.InRange(points.Count, 500, 1000);
        float along = 0;
        // The last point is left out, so the loop sums Count − 2 gaps, for example 598 for 600
        // points, which is the divisor below. Each gap lies in 0.9 to 1.101.
        for (int i = 1; i < points.Count - 1; i++)
        {
            Assert.Equal(map.transform, points[i].parent);
            along += Vector3.Distance(points[i - 1].position, points[i].position);
            Assert.InRange(Vector3.Distance(points[i - 1].position, points[i].position), 0.9f, 1.101f);
        }
        Assert.InRange(along / (points.Count - 2), 1.09f, 1.101f);
        Assert.Equal(points.Count * 2, map.GetComponent<MeshFilter>().mesh.vertices.Length);
        var before = points[300].position;

        // Reloading after seeding with 2 must move point 300, so the layout depends on the random
        // state.
        Host.Reset();
        UnityEngine.Random.InitState(2);
        Game.Load("Infinite");
        Assert.NotEqual(before, Game.Get<randomCreator>("MapManager").points[300].position);
    }

    [Fact]
    public void The_tutorial_adds_no_segments_and_closes_its_own_path()
    {
        Game.Open();
        Game.Load("tutorial");
        var path = Game.Get<PathCreator>("MapManager").path;
        Assert.True(path.IsClosed);
        Assert.Equal(7, path.NumSegments);
        // The tutorial path keeps exactly seven segments, and one point is taken at each 1.1
        // spacing along it.
        Assert.Equal(path.CalculateEvenlySpacedPoints(1.1f).Length, Game.Get<randomCreator>("MapManager").points.Count);
    }

    [Fact]
    public void PathPlacer_puts_a_sphere_half_the_spacing_wide_at_each_evenly_spaced_point()
    {
        Game.Open();
        Game.Load("Infinite");
        var expected = Game.Get<PathCreator>("MapManager").path.CalculateEvenlySpacedPoints(1.1f, 1);
        var spheres = Object.FindObjectsOfType<MeshFilter>().Where(m => m.name == "Sphere").ToArray();
        Assert.Equal(expected.Length, spheres.Length);
        Assert.Equal((Vector3)expected[3], spheres[3].transform.position);
        // Each sphere's scale is half the 1.1 spacing: 0.55.
        Assert.Equal(0.55f, spheres[3].transform.localScale.x, 4);
    }
}
