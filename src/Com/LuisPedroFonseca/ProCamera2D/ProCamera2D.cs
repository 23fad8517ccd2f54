/*
 * Shared types for a 2D camera: enums for update timing, movement plane, follow axes, easing, auto
 * scaling and transition effects, plus hook interfaces that change or replace the camera's
 * position and size or run before and after a move. Each hook interface pairs its method with an
 * integer order property. The structs hold four corner raycast origins, per-corner collision
 * flags, numeric boundary limits and a serializable shake preset.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public enum UpdateType { LateUpdate, FixedUpdate, ManualUpdate }
    public enum MovementAxis { XY, XZ, YZ }
    public enum FollowMode { BothAxis, HorizontalAxis, VerticalAxis }
    public enum EaseType { EaseInOut, EaseOut, EaseIn, Linear }
    public enum AutoScaleMode { None, Floor, Ceil, Round }
    public enum TriggerShape { CIRCLE, RECTANGLE }
    public enum TriggerRailsMode { Disable, Enable }
    public enum TransitionFXDirection { Horizontal, Vertical }
    public enum TransitionFXSide { Left, Right, Up, Down }
    public enum TransitionsFXShaders { Fade, Circle, Shutters, Wipe, Blinds, Texture }

    /// <summary>
    /// AdjustDelta takes the step's deltaTime and a position change and returns the change to use
    /// in its place.
    /// </summary>
    public interface IPositionDeltaChanger
    {
        Vector3 AdjustDelta(float deltaTime, Vector3 originalDelta);
        int PDCOrder { get; set; }
    }

    /// <summary>
    /// Unlike IPositionDeltaChanger, this receives a whole position and returns a replacement
    /// position.
    /// </summary>
    public interface IPositionOverrider
    {
        Vector3 OverridePosition(float deltaTime, Vector3 originalPosition);
        int POOrder { get; set; }
    }

    public interface IPostMover
    {
        void PostMove(float deltaTime);
        int PMOrder { get; set; }
    }

    public interface IPreMover
    {
        void PreMove(float deltaTime);
        int PrMOrder { get; set; }
    }

    /// <summary>
    /// Size counterpart of IPositionDeltaChanger: it takes a size change and returns the one to
    /// use.
    /// </summary>
    public interface ISizeDeltaChanger
    {
        float AdjustSize(float deltaTime, float originalDelta);
        int SDCOrder { get; set; }
    }

    /// <summary>
    /// Receives a whole size and returns a replacement size.
    /// </summary>
    public interface ISizeOverrider
    {
        float OverrideSize(float deltaTime, float originalSize);
        int SOOrder { get; set; }
    }

    public struct RaycastOrigins
    {
        public Vector3 TopRight;
        public Vector3 TopLeft;
        public Vector3 BottomRight;
        public Vector3 BottomLeft;
    }

    public struct CameraCollisionState
    {
        public bool VTopLeft, HTopLeft;
        public bool VTopRight, HTopRight;
        public bool VBottomLeft, HBottomLeft;
        public bool VBottomRight, HBottomRight;
    }

    /// <summary>
    /// Each boundary value has its own Use flag beside it.
    /// </summary>
    public struct NumericBoundariesSettings
    {
        public bool UseNumericBoundaries;
        public bool UseTopBoundary;
        public float TopBoundary;
        public bool UseBottomBoundary;
        public float BottomBoundary;
        public bool UseLeftBoundary;
        public float LeftBoundary;
        public bool UseRightBoundary;
        public float RightBoundary;
    }

    /// <summary>
    /// Serializable, so shake presets can be saved as Unity data and edited in the Inspector.
    /// </summary>
    [System.Serializable]
    public struct ShakePreset
    {
        public string Name;
        public Vector3 Strength;
        public float Duration;
        public int Vibrato;
        public float Randomness;
        public float Smoothness;
        public float InitialAngle;
        public Vector3 Rotation;
        public bool IgnoreTimeScale;
    }
}

namespace Com.LuisPedroFonseca.ProCamera2D.TopDownShooter
{
    public enum DoorDirection { Left, Right, Up, Down }
}
