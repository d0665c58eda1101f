/*
 * Covers the level time limit and the GARRITIX matrix extension methods GetScale and
 * GetDeterminant. These are checked on hand-built matrices and on a transform's local-to-world
 * matrix.
 */
using GARRITIX;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TimeLimit_FailsTheLevelAfter31Seconds()
    {
        Host.Reset("Level1");
        Scene.Add<MakeLevelFail>("Timer");
        // The level fails between 30.9 and 31.1 seconds and records LevelFailCond 1.
        Host.Run(30.9f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("LevelFailed", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelFailCond"));
    }

    [Fact]
    public void MatrixHelpers_ScaleAndDeterminant()
    {
        // m03 is a translation term and affects neither scale nor determinant. The diagonal 2, 3,
        // 4 gives scale (2,3,4) and determinant 2·3·4 = 24.
        var m = new Matrix4x4 { m00 = 2, m11 = 3, m22 = 4, m03 = 7, m33 = 1 };
        Assert.Equal(new Vector3(2, 3, 4), m.GetScale());
        Assert.Equal(24f, m.GetDeterminant(), 3);

        Host.Reset();
        var t = Scene.Obj("Box").transform;
        // A rotation leaves both the determinant of 24 and the per-axis scale unchanged.
        t.rotation = Quaternion.Euler(30, 45, 60);
        t.localScale = new Vector3(2, 3, 4);
        Assert.Equal(24f, t.localToWorldMatrix.GetDeterminant(), 3);
        t.rotation = Quaternion.Euler(0, 90, 0);
        Vector3 scale = t.localToWorldMatrix.GetScale();
        Assert.Equal(2f, scale.x, 3);
        Assert.Equal(3f, scale.y, 3);
        Assert.Equal(4f, scale.z, 3);
        // The shear term above the diagonal keeps the determinant at the diagonal product of 1, as
        // for any triangular matrix.
        var shear = new Matrix4x4 { m00 = 1, m01 = 2, m11 = 1, m22 = 1, m33 = 1 };
        Assert.Equal(1f, shear.GetDeterminant(), 3);
    }
}
