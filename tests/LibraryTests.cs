/*
 * Unit tests for the Galnefen extension methods and the IntRange type, run against the engine
 * classes. Each fact builds small inputs, calls one helper, and asserts on the returned value, the
 * changed input, or the text written to standard error. Random picks are sampled hundreds of times
 * into a set so that every reachable value is likely to appear. Warnings are checked by capturing
 * Console.Error through StandardError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galnefen;
using UnityEngine;
using Xunit;

public class Marker : MonoBehaviour { }

public class LibraryTests
{
    /// <summary>
    /// Swaps Console.Error for a StringWriter while the action runs and returns what was written;
    /// the finally block restores the previous writer even if the action throws, so later tests
    /// still log to the real stream.
    /// </summary>
    static string StandardError(Action action)
    {
        var previous = Console.Error;
        var writer = new StringWriter();
        Console.SetError(writer);
        try { action(); } finally { Console.SetError(previous); }
        return writer.ToString();
    }

    [Fact]
    public void IntRangeOrdersBoundsPicksBothEndsCopiesAndFlagsInvalidRange()
    {
        // Bounds given as (5, 2) come back ordered as min 2 and max 5, and length 3 is max minus
        // min.
        var range = new IntRange(5, 2);
        Assert.Equal((2, 5, 3), (range.min, range.max, range.length));
        // Four hundred draws make missing any of the four values 2 to 5 very unlikely, and the
        // expected set shows that max is included.
        var picks = Enumerable.Range(0, 400).Select(_ => range.Pick()).ToHashSet();
        Assert.Equal(new[] { 2, 3, 4, 5 }, picks.OrderBy(x => x));
        var copy = range.Copy();
        copy.min = 0;
        Assert.Equal(2, range.min);
        // Max is set below min after construction and is not reordered, so Pick reports an invalid
        // range on standard error.
        range.max = 1;
        Assert.Contains("invalid random range", StandardError(() => range.Pick()));
    }

    [Fact]
    public void PickWrappedReadsNegativeBoundsBackFromTheEnd()
    {
        // With a length of 10, the bounds -2 and -1 are read back from the end as 8 and 9.
        var picks = Enumerable.Range(0, 200).Select(_ => new IntRange(-2, -1).PickWrapped(10)).ToHashSet();
        Assert.Equal(new[] { 8, 9 }, picks.OrderBy(x => x));
        // Non-negative bounds are used as they are, so 3..3 gives 3.
        Assert.Equal(3, new IntRange(3, 3).PickWrapped(10));
    }

    [Fact]
    public void YellUpperCasesAndBreaksLines() => Assert.Equal("GAME\nOVER", "game over".Yell());

    [Fact]
    public void WarningInvokeCallsListenerOrWarns()
    {
        bool called = false;
        Action action = () => called = true;
        action.WarningInvoke();
        Assert.True(called);
        Assert.Contains("action has no listeners", StandardError(() => ((Action)null).WarningInvoke()));
    }

    [Fact]
    public void ShuffleReordersTheSameListInPlace()
    {
        var list = Enumerable.Range(0, 10).ToList();
        var orders = new HashSet<string>();
        for (int i = 0; i < 20; i++)
        {
            Assert.Same(list, list.Shuffle());
            orders.Add(string.Join(",", list));
        }
        Assert.Equal(Enumerable.Range(0, 10), list.OrderBy(x => x));
        // More than one distinct order across twenty shuffles shows the list really changes; with
        // ten elements, twenty identical orders are practically impossible.
        Assert.True(orders.Count > 1);
    }

    [Fact]
    public void AddRangeNoRepeatsSkipsValuesAlreadyPresent() =>
        Assert.Equal(new[] { 1, 2, 3 }, new List<int> { 1, 2 }.AddRangeNoRepeats(new List<int> { 2, 3, 3 }));

    [Fact]
    public void SpliceRemovesThenInserts()
    {
        Assert.Equal(new[] { "a", "x", "d" }, new List<string> { "a", "b", "c", "d" }.Splice(1, 2, "x"));
        Assert.Equal(new[] { "a", "d" }, new List<string> { "a", "b", "c", "d" }.Splice(1, 2));
    }

    [Fact]
    public void LayerMaskTestsLayerBits()
    {
        // Mask 5 has bits 0 and 2 set, so layer 2 is in the mask and layer 1 is not.
        LayerMask mask = 5;
        Assert.True(mask.ContainsLayer(2));
        Assert.False(mask.ContainsLayer(1));
        var gameObject = new GameObject("thing") { layer = 2 };
        Assert.True(mask.ContainsObject(gameObject));
        gameObject.layer = 1;
        Assert.False(mask.ContainsObject(gameObject));
    }

    [Fact]
    public void GetComponentsInDirectChildrenSkipsGrandchildren()
    {
        var parent = new GameObject("parent").AddComponent<Marker>();
        var first = new GameObject("first").AddComponent<Marker>();
        var second = new GameObject("second").AddComponent<Marker>();
        var grandchild = new GameObject("grandchild").AddComponent<Marker>();
        first.transform.SetParent(parent.transform);
        second.transform.SetParent(parent.transform);
        // The grandchild sits under first, so only first and second are expected, in the order
        // they were parented.
        grandchild.transform.SetParent(first.transform);
        Assert.Equal(new[] { first, second }, parent.GetComponentsInDirectChildren<Marker>());
    }
}
