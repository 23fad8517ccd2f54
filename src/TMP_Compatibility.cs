using System;
using UnityEngine;

/// <summary>
/// Enums for handling line overflow and for choosing segments round-robin or at random.
/// </summary>
public enum LineOverflowMode { Round, Shrink, Extend };

public enum SegmentSelectionMode { RoundRobin, Random};
