using UnityEngine;
using Xunit;

public class ColumnTieTests
{
    [Fact]
    public void ColumnConfinementZonesUseTheColumnsOwnEndOffsetLengths()
    {
        // C2 is member 2 but column section 1; only its own lengths (0.3 at I, 0.5 at J) are
        // non-zero.
        Data data = Play.Frames(new[]
            {
                new Member("B1", "VIGA", new Vector3(0, 0, 3), new Vector3(6, 0, 3)),
                new Member("C1", "COLA", new Vector3(0, 0, 0), new Vector3(0, 0, 3), Orientation: 1),
                new Member("C2", "COLB", new Vector3(6, 0, 0), new Vector3(6, 0, 3), Orientation: 1, LengthI: 0.3f, LengthJ: 0.5f),
            },
            new[] { ("VIGA", 0.5f, 0.3f), ("COLA", 0.4f, 0.4f), ("COLB", 0.4f, 0.4f) }, new[] { ("COLA", 3, 3), ("COLB", 3, 3) },
            new float[] { 0 }, new float[] { 0 });
        Scene scene = Play.Model(data);
        scene.Command("press C2");
        scene.Command("press ActivateConcrete");

        // Each zone is its given length plus the largest of (3 - 0.8) / 6, 0.4, 0.4 and 0.46.
        CreateTieRebar ties = scene.Member("C2").transform.GetComponentInChildren<CreateTieRebar>();
        Assert.Equal(0.96f, ties.L1, 4);
        Assert.Equal(0.76f, ties.L2, 4);
    }
}
