namespace Gui
{
    /// <summary>
    /// The task the engine is busy with; the order is that of Module1.TaskIdToText. The second
    /// names stand for the same tasks where older code calls them so.
    /// </summary>
    public enum ActiveProcessingTaskId
    {
        none = 0, other, loadChannel, createChannel, loadProject, reloadProject, convertProject,
        reconvertProject, classifySelected, setClassificationMask, setVisibilityAndSnapping,
        clearAllSelections, selectAll, updateClassificationMask, loadSession, playbackSingle,
        playback, convertingFile, png, mcpConvert, savePointCloud,

        None = none, setChannel = loadChannel, convertProject1 = convertProject,
        convertProject2 = reconvertProject, otherTask = other,
        // timer2_Tick plays the recording back under these two.
        contourLinesCalculating = playback, dxfLinesCalculating = playbackSingle
    }

    /// <summary>The modes of Module1.OperationModeName, besides navigation and measuring.</summary>
    public enum ActiveOperationMode { Navigate, selectElement, create, modify, group, measure }

    /// <summary>The order is that of Module1.SubOperationModeName; offset is the linear offset tool.</summary>
    public enum SubOperationMode
    {
        none = 0, shape4Modify, shape4Offset, trajectory, linearShape, linearLoopShape,
        linearOffsetShape, openPlanarShape, filledPlanarShape, toggleGroup, selectGroups,
        selectPoints, selectPointsByPlane, measure, offset,
        None = none
    }

    /// <summary>What a binding does; the names are those of the control files.</summary>
    public enum ControlAction
    {
        None, AngleOrGroupCursor, AreaXY, AttachCameraToPoints, AutomaticMovement, BackClip,
        BottomView, ClickAtCursor, ClosedLineType, CreateMode, CsThicker, CsThinner, CsZoom4x,
        CsZoomIn, CsZoomOriginal, CsZoomOut, CursorElevation, CursorElevationFine, CursorSize,
        DataPoint, DataPointAutoInc, DeleteShape, DeleteVertex, DistanceClipDown, DistanceClipUp,
        DragElevation, DragElevationFine, DragVertex, DragZoom, DropCursor, Escape, EscapeAll,
        FilledPolygon, FrontClip, HeightDifference, HighlightGroup, HiresSnapshot, HoldFineMovement,
        HoldGroupSelection, HoldManualOffset, HoldStopSnapping, HoldTrajectoryRelative,
        HoldVertexSnapXY, HomeAction, HorizontalView, Length3D, LengthXY, LineEndPoint,
        LineStringType, LinearOffset, MergeGroups, MiddleClick, ModifyMode, NoTexture, OpenPolygon,
        PageDownAction, PageUpAction, Pan, PanDropped, PanInverted, PopupMenu, RecordFrames, Redo,
        ReverseShape, Roll, RotateAroundCursor, RotateAroundCursorZ, RotateAroundPoint, RotateZ,
        SaveShape, SelectAllGroupPoints, SelectShape, SinglePointMode, Snapshot, SpaceAction,
        ToggleCenteredMode, ToggleGroup, TopView, TopViewNorth, TrimGroup, Turn, Undo, VertexSnap,
        WheelMode, WheelMove, WheelMoveBig, WheelMoveReversed, WheelMoveSmall
    }

    /// <summary>How a binding is triggered.</summary>
    public enum ControlKind { Key, Press, Hold, Drag, Wheel, DoubleClick }

    /// <summary>The mouse mode a binding applies in; Any applies in all of them.</summary>
    public enum ControlMode { Any, Standard, Locked, Static }
}

namespace Gui
{
    /// <summary>The engine's channel numbers, as the channel menus and startSetChannel take them.</summary>
    public static class ImageryMapType
    {
        public const int RGB = 1, intensityRaw = 2, averageElevation = 3, surfaceElevation = 4,
            intensityAdjusted = 5, surfaceRGB = 6, classification = 7, line = 8,
            classificationAdjusted = 9, timestamp = 10, averageIntensity = 11, qrdsRGB = 12,
            eigenvalues = 13, averageRGB = 14, debug = 15, surface = 16,
            calculatedNumberOfReturns = 17, normal = 18, RGBIntensity = 19, TerraScanGroups = 20,
            connectivity = 21, kDistance = 22, imagesWithSurfel = 23, distance = 24,
            distanceWithSurfel = 25, gaussianSH = 26, gaussianDC = 27, gaussianHQ = 28,
            gaussianIntensity = 29, transparent = 30, gaussianSurfel = 31, groupsWithGaussian = 32,
            gaussianMonochrome = 33, groupsWithRGB = 34, groupsWithIntensity = 35,
            groupsWithSurfel = 36;
    }
}
