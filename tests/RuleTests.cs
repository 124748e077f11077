/*
 * These tests check the per-level rules directly: Map starts Sample, switches on the
 * DialogueManager's grid object without playing the tutorial, and runs 25 frames. The tests then
 * compare the tile ranges, the camera bounds and the single valid tile against the clues. They
 * also check which guides show at each unlock level.
 */
using System;
using System.Data;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

// The rules that the jobs rest on, over the level bands.
public class RuleTests
{
    // The level's map, opened without its tutorial.
    static GridCam Map(int level)
    {
        Start("Sample", level);
        // Activating the grid object skips every Continue click that OpenMap would need.
        Object.FindObjectOfType<DialogueManager>().grid.SetActive(true);
        Host.Frames(25);
        return Object.FindObjectOfType<GridCam>();
    }

    [Fact]
    public void EachBandHasItsGridInTheCamerasBoundsAndOneValidTileThatTheClueGives()
    {
        // A level of each band of Gridcase and of OperationSwitch: the level, then its grid's x and y ranges.
        var bands = new[]
        {
            (1, 0, 15, 0, 0), (3, 0, 0, 0, 15), (5, 0, 20, 0, 20), (7, 0, 25, 0, 25), (8, 0, 30, 0, 30), (9, 0, 35, 0, 35),
            (10, 0, 10, 0, 10), (11, 0, 20, 0, 20), (12, 0, 25, 0, 25), (14, 0, 30, 0, 30), (15, 0, 30, 0, 30), (16, 0, 30, 0, 30),
            (17, 0, 30, 0, 30), (18, 0, 50, 0, 50), (19, 0, 50, 0, 50), (20, 0, 50, 0, 50), (21, 0, 50, 0, 50), (22, 0, 50, 0, 50),
            (23, 0, 50, 0, 50), (24, 0, 50, 0, 50), (26, 0, 20, 0, 20), (32, 0, 20, 0, 20), (35, 0, 30, 0, 30), (36, 0, 30, 0, 30),
            (38, -30, 30, -30, 30), (43, -30, 30, -30, 30), (44, -30, 30, -30, 30), (46, -40, 40, -40, 40), (53, -50, 50, -50, 50),
        };
        foreach (var (level, minX, maxX, minY, maxY) in bands)
        {
            var grid = Map(level);
            var tiles = Host.Find("TileMap").transform.Cast<Transform>().Select(tile => tile.GetComponent<Tiles>()).ToList();
            // For example, level 38 spans -30 to 30 on each axis, so 61 × 61 = 3721 tiles; level 1
            // gives 16 × 1.
            Assert.Equal((maxX - minX + 1) * (maxY - minY + 1), tiles.Count);
            Assert.Equal((minX, maxX, minY, maxY), (tiles.Min(t => t.x), tiles.Max(t => t.x), tiles.Min(t => t.y), tiles.Max(t => t.y)));
            Vector3 first = tiles[0].transform.position, last = tiles[^1].transform.position;
            // The camera bounds are the positions of the first and last tiles in TileMap's child
            // order.
            Assert.Equal((first.x, first.y, last.x, last.y), (grid.minCameraPosition.x, grid.minCameraPosition.y, grid.maxCameraPosition.x, grid.maxCameraPosition.y));
            var valid = Assert.Single(tiles, tile => tile.valido);
            // Solve takes the clue's first line after "=", turns x into *, and evaluates it: "X =
            // 5 + (2 x 3)" gives 11.
            Assert.Equal((valid.x, valid.y), (Solve(Text("ClueX")), Solve(Text("ClueY"))));
        }
    }

    // A clue's first line, "X = 5 + (2 x 3)", worked out.
    static int Solve(string clue) => Convert.ToInt32(new DataTable().Compute(clue.Split('\n')[0].Split('=')[1].Replace('x', '*'), ""));

    [Fact]
    public void GuidesUnlockAtTheirLevels()
    {
        var guides = new[] { "EjeY", "Suma", "Resta", "Multi", "Division", "negativos", "parentesis", "signos" };
        // There are nine levels for eight guides: level 2 shows none, and each later level adds
        // one more in order, up to all eight at 44.
        var levels = new[] { 2, 3, 6, 10, 18, 32, 38, 43, 44 };
        for (int i = 0; i < levels.Length; i++)
        {
            Map(levels[i]);
            // Only the active children of Guias count, in their order.
            Assert.Equal(guides.Take(i), Shown("Guias"));
        }
    }
}
