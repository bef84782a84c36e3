/*
 * Checks that a DataManager added to a new scene reads the model's JSON into its newData. This
 * covers the frame, section, rebar and area tables, and keys the file omits keep their defaults.
 * Without a model file in the working folder, newData stays null. SimpleJSON writes parsed text
 * back in compact form and throws on truncated text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void DataManagerLoadsTheModelFileIntoData()
    {
        Play.Folder(@"{
            ""frame_Data"": { ""NumberNames"": 2, ""MyName"": [""C1"", ""B1""], ""Point2Z"": [3, 3.5], ""csys"": [""Local"", ""Global""],
                ""designorientation"": [1, 2], ""lenghtoffsetI"": [0.1, 0] },
            ""frame_Section"": { ""MyName"": [""COL"", ""VIGA""], ""t3"": [0.4, 0.5] },
            ""column_Rebar"": { ""Name"": [""COL""], ""Cover"": [0.04], ""RCdiam"": [0.025], ""NumberR2Bars"": [3], ""NumberR3Bars"": [4] },
            ""area_data"": { ""DesignOrientation"": [1], ""pointsX"": [{ ""listData"": [0, 6, 6] }], ""thickness"": [0.2] }
        }");
        EngineHost.NewScene();
        DataManager manager = new GameObject("DataManager").AddComponent<DataManager>();
        Data data = manager.newData;

        // Adding the component is enough to make it the static instacia; nothing else is called
        // before the check.
        Assert.Same(manager, DataManager.instacia);
        Assert.Equal(new[] { "C1", "B1" }, data.frame_Data.MyName);
        Assert.Equal(3.5f, data.frame_Data.Point2Z[1]);
        Assert.Equal("Global", data.frame_Data.csys[1]);
        Assert.Equal(new[] { 1, 2 }, data.frame_Data.designorientation);
        Assert.Equal(0.1f, data.frame_Data.lenghtoffsetI[0]);
        Assert.Equal(0.5f, data.frame_Section.t3[1]);
        Assert.Equal("COL", data.column_Rebar.Name[0]);
        Assert.Equal(0.04f, data.column_Rebar.Cover[0]);
        Assert.Equal(4, data.column_Rebar.NumberR3Bars[0]);
        // Area points are nested one level: pointsX holds one object per area, each with its own
        // listData array of coordinates.
        Assert.Equal(new[] { 0f, 6f, 6f }, data.area_data.pointsX[0].listData);
        Assert.Equal(0.2, data.area_data.thickness[0]);
        // Keys the file leaves out keep the defaults.
        Assert.Empty(data.Beam_Rebar.FrameName);
        Assert.Empty(data.column_Rebar.REstdiam);
    }

    [Fact]
    public void WithoutAModelFileNewDataStaysNull()
    {
        // A fresh empty temporary folder becomes the current directory, so no model file can be
        // found there; the process stays in that folder after the test.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        EngineHost.NewScene();
        Assert.Null(new GameObject("DataManager").AddComponent<DataManager>().newData);
    }

    [Fact]
    public void SimpleJsonParsesTextAndRejectsMalformedText()
    {
        // Whitespace is dropped on parsing, and ToString writes integers, decimals, strings and
        // null back unchanged in compact form.
        Assert.Equal(@"{""a"":[1,2.5,""x""],""b"":{""c"":null}}", SimpleJSON.JSON.Parse(@"{ ""a"": [1, 2.5, ""x""], ""b"": { ""c"": null } }").ToString());
        // Both the array and the object are left open; any exception type passes.
        Assert.ThrowsAny<Exception>(() => SimpleJSON.JSON.Parse(@"{ ""a"": [1, 2"));
    }
}
