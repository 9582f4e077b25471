/*
 * Checks the home creator scene, where a see-through preview box, child 0 of HomeCreator, steps
 * one unit per key and rests on whatever lies below it. Space places a solid copy as the next
 * child. Each key is one press followed by one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeCreatorTests
{
    private readonly Transform creator;

    public HomeCreatorTests()
    {
        Scenes.Register();
        Host.Load("HomeCreator");
        creator = Host.Find("HomeCreator").transform;
    }

    private static void Key(KeyCode key)
    {
        Host.Press(key);
        Host.Frame();
    }

    private static float Alpha(Transform box)
    {
        return box.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial.color.a;
    }

    [Fact]
    public void KeysMoveTheSeeThroughPreviewOntoWhatLiesBelowAndSpacePlacesABox()
    {
        Transform preview = creator.GetChild(0);
        Key(KeyCode.W);
        Assert.Equal("(1.00, 0.50, 0.00)", preview.position.ToString());
        Assert.Equal(0.3f, Alpha(preview));

        Key(KeyCode.Space);
        Transform placed = creator.GetChild(1);
        Assert.Equal("Box(Clone)", placed.gameObject.name);
        Assert.Equal("(1.00, 0.50, 0.00)", placed.position.ToString());
        Assert.Equal(1f, Alpha(placed));
        Assert.Equal("(1.00, 1.50, 0.00)", preview.position.ToString());

        // D steps −z, A steps +z and S steps −x. Stepping off the placed box drops the preview
        // back to y 0.5, and stepping onto it lifts it to 1.5.
        Key(KeyCode.D);
        Assert.Equal("(1.00, 0.50, -1.00)", preview.position.ToString());
        Key(KeyCode.A);
        Assert.Equal("(1.00, 1.50, 0.00)", preview.position.ToString());
        Key(KeyCode.S);
        Assert.Equal("(0.00, 0.50, 0.00)", preview.position.ToString());
    }

    [Fact]
    public void PlacedBoxesGetARandomFootprintAndAYawThatGrowsWithTheirSize()
    {
        for (int box = 0; box < 20; box++)
            Key(KeyCode.Space);

        // Child 0 is the preview, so the 20 placed boxes are children 1 to 20, each checked
        // through its mesh child.
        Transform[] meshes = Enumerable.Range(1, 20).Select(box => creator.GetChild(box).GetChild(0)).ToArray();
        foreach (Transform mesh in meshes)
        {
            Vector3 scale = mesh.localScale;
            Assert.InRange(scale.x, 0.82f, 1f);
            Assert.InRange(scale.z, 0.82f, 1f);
            Assert.Equal(1f, scale.y);
            Vector3 rotation = mesh.localRotation.eulerAngles;
            float yaw = rotation.y > 180f ? rotation.y - 360f : rotation.y;
            // Effect maps the larger footprint side from 0.82–1 onto 0–1, and the yaw may reach 9
            // degrees times it: a side of 0.91 gives 0.5 and a limit of 4.5 degrees.
            float effect = (Mathf.Max(scale.x, scale.z) - 0.82f) / 0.18f;
            Assert.InRange(System.Math.Abs(yaw), 0f, 9f * effect + 1e-3f);
            Assert.Equal(0f, rotation.x);
            Assert.Equal(0f, rotation.z);
        }
        Assert.True(meshes.Select(mesh => mesh.localScale.x).Distinct().Count() > 1);
    }
}
