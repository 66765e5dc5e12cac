/*
 * A Windows Forms control that shows the generator's map as a 768 by 768 picture, six pixels per
 * cell, and lets the user zoom, scroll, pan and select part of it. UpdateImage draws heights,
 * objects and markers unzoomed into _imgBmp. UpdatePictureBox then copies that into _picBmp with
 * the zoom, scroll bar values and pan offsets applied, and the map repeats where it wraps. The
 * selection frame is kept twice: _selCenter and _selSize in unzoomed image pixels, and
 * _selRenderCenter and _selRenderSize in picture box pixels. After any change,
 * UpdateSelectionPoints, UpdateSelectionPaths and UpdateSelectionRegions must run in that order,
 * because each reads the arrays the one before it fills. Mouse handlers move the selection through
 * the SelectionState values, and GetSelection turns the frame into a mask of cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Gui.Controls
{
    public partial class PreviewControl : UserControl
    {
        //--- Fields ---
        public System.Resources.ResourceManager _rm;
        /// <summary>
        /// The bitmap the picture box shows; UpdatePictureBox rewrites every pixel of it.
        /// </summary>
        public System.Drawing.Bitmap _picBmp;
        /// <summary>
        /// The unzoomed map, 768 by 768; UpdateImage writes it and UpdatePictureBox reads it.
        /// </summary>
        public System.Drawing.Bitmap _imgBmp;
        /// <summary>
        /// Strip of 6 by 6 object icons side by side, loaded from the "things" resource.
        /// </summary>
        public System.Drawing.Bitmap _thingsBmp;

        /// <summary>
        /// Pointer position at the previous MouseMove; middle-button panning moves by the change
        /// since then.
        /// </summary>
        public System.Drawing.Point _mousePtOld;
        /// <summary>
        /// Where the left button went down; every left drag is measured from here, not from the
        /// last move.
        /// </summary>
        public System.Drawing.Point _mouseLeftDownPt;
        public System.Drawing.Point _mouseMiddleDownPt;
        /// <summary>
        /// Wheel delta not yet used; each full 120 gives one zoom step.
        /// </summary>
        public int _wheelDelta;

        /// <summary>
        /// Screen pixels per image pixel, from 1 to 16; with _zoomRatio 2 the steps are 1, 2, 4, 8
        /// and 16.
        /// </summary>
        public int _zoomFactor;
        /// <summary>
        /// The factor before the last change; offsets and scroll positions are rescaled by the
        /// ratio of the two factors.
        /// </summary>
        public int _zoomFactorOld;
        /// <summary>
        /// Pan offset in zoomed pixels; MoveOffsets keeps it in [0, _zoomedWidth) and the same
        /// holds for _offsetY with the height.
        /// </summary>
        public int _offsetX;
        public int _offsetY;

        public bool _objects;
        public bool _markers;
        public bool _checkers;
        /// <summary>
        /// True while SetZoomFactor runs, so the scroll bar ValueChanged handlers do not redraw
        /// halfway through.
        /// </summary>
        public bool _zooming;
        public bool _mouseOver;
        public bool _mouseLeftDown;
        public bool _mouseMiddleDown;

        /// <summary>
        /// Multiplier that ZoomIn applies and divisor that ZoomOut applies.
        /// </summary>
        public int _zoomRatio;
        public int _centerX;
        public int _centerY;


        public System.Drawing.Pen _selFramePen;
        public System.Drawing.Pen _selFrameDashPen;
        public System.Drawing.Brush _selAnchorOuterBrush;
        public System.Drawing.Brush _selAnchorInnerBrush;
        /// <summary>
        /// The frame's outline in picture box pixels: four rotated corners.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath _selBodyPath;
        /// <summary>
        /// The eight small resize squares, all in one path.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath _selResizeAnchorPath;
        /// <summary>
        /// The arrow drawn at the rotate handle; its outerPath and innerPath are placed and turned
        /// by _selRotateArrowMatrix.
        /// </summary>
        public RotateArrow _selRotateArrow;
        public System.Drawing.Drawing2D.Matrix _selRotateArrowMatrix;
        /// <summary>
        /// Scratch path; it is refilled for each hit region before that region is built.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath _selRegionPath;
        /// <summary>
        /// Hit regions indexed like SelectionComponent: 0 to 7 resize anchors, 8 the rotate handle,
        /// 9 the body.
        /// </summary>
        public System.Drawing.Region[] _selRegions;
        /// <summary>
        /// Nine unrotated points relative to the centre in render pixels, in SelectionComponent
        /// order: four edge midpoints, four corners and the rotate handle.
        /// </summary>
        public System.Drawing.PointF[] _selPts;
        /// <summary>
        /// The _selPts points after rotation by _selAngle and a move to _selRenderCenter.
        /// </summary>
        public System.Drawing.PointF[] _selPos;
        public System.Drawing.PointF[] _selBodyPathPts;
        /// <summary>
        /// Corners of a drawn resize square around its own centre, ±3 pixels.
        /// </summary>
        public System.Drawing.PointF[] _selResizeAnchorPts;
        public System.Drawing.PointF[] _selResizeAnchorPathPts;
        /// <summary>
        /// Corners of a resize hit square, ±10 pixels, so a handle can be grabbed a little outside
        /// what is drawn.
        /// </summary>
        public System.Drawing.PointF[] _selResizeAnchorRegionPts;
        public System.Drawing.PointF[] _selRotateAnchorRegionPts;
        public System.Drawing.PointF[] _selRegionPathPts;
        /// <summary>
        /// Centre in unzoomed image pixels; it is what survives zoom and pan, and _selRenderCenter
        /// is recomputed from it.
        /// </summary>
        public System.Drawing.PointF _selCenter;
        /// <summary>
        /// Size in image pixels; it is negative on an axis where the frame was dragged up or to the
        /// left.
        /// </summary>
        public System.Drawing.SizeF _selSize;
        public System.Drawing.PointF _selMoveStart;
        public System.Drawing.PointF _selRotateStart;
        public System.Drawing.SizeF _selResizeStart;
        public PreviewControl.SelectionState _selState;
        public PreviewControl.SelectionComponent _selComp;
        /// <summary>
        /// Angle in degrees; a rotate drag keeps it wrapped to 360. Always set through
        /// SetSelectionAngle so _selCos and _selSin stay in step.
        /// </summary>
        public float _selAngle;
        public float _selAngleStart;
        public int _selResizeAnchorPathSize;
        public int _selResizeAnchorRegionSize;
        public int _selRotateAnchorRegionSize;
        public int _selRotateAnchorDist;
        /// <summary>
        /// Centre in picture box pixels, already minus the scroll bar values.
        /// </summary>
        public System.Drawing.PointF _selRenderCenter;
        public System.Drawing.SizeF _selRenderSize;
        public float _selCos;
        public float _selSin;
        /// <summary>
        /// 768 times the zoom factor: the full width of the zoomed map.
        /// </summary>
        public int _zoomedWidth;
        public int _zoomedHeight;
        public float _selResizeAnchorPathSizeHalf;
        public float _selResizeAnchorRegionSizeHalf;
        public float _selRotateAnchorRegionSizeHalf;

        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem deleteLandToolStripMenuItem;
        private ToolStripMenuItem deleteObjectsToolStripMenuItem;
        private ToolStripMenuItem deleteMarkersToolStripMenuItem;
        private PictureBox pictureBox;
        private VScrollBar vScrollBar;
        private HScrollBar hScrollBar;
        private IContainer components;

        //--- Constructors ---
        public PreviewControl()
        {
            // Defaults: zoom 1, no pan, objects shown, no selection. The half sizes are the three
            // anchor sizes divided by two.
            this._wheelDelta = 0;
            this._zoomFactor = 1;
            this._zoomFactorOld = 1;
            this._offsetX = 0;
            this._offsetY = 0;
            this._objects = true;
            this._markers = false;
            this._checkers = false;
            this._zooming = false;
            this._mouseOver = false;
            this._mouseLeftDown = false;
            this._mouseMiddleDown = false;
            this._zoomRatio = 2;
            this._centerX = 384;
            this._centerY = 384;
            this._selState = PreviewControl.SelectionState.None;
            this._selResizeAnchorPathSize = 6;
            this._selResizeAnchorRegionSize = 20;
            this._selRotateAnchorRegionSize = 30;
            this._selRotateAnchorDist = 25;
            this._zoomedWidth = 768;
            this._zoomedHeight = 768;
            this._selResizeAnchorPathSizeHalf = 3f;
            this._selResizeAnchorRegionSizeHalf = 10f;
            this._selRotateAnchorRegionSizeHalf = 15f;
            // Set only at the end of the try; if any step throws, the finally block disposes the
            // half-built control.
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                this._rm = new System.Resources.ResourceManager("Gui.Resources", this.GetType().Assembly);
                this._picBmp = new System.Drawing.Bitmap(768, 768, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                this._imgBmp = new System.Drawing.Bitmap(768, 768, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                this._thingsBmp = (System.Drawing.Bitmap)this._rm.GetObject("things");
                this.pictureBox.Image = this._picBmp;
                // UpdateImage also fills _picBmp through UpdatePictureBox; the scroll bars are
                // still at 0 here.
                this.UpdateImage();
                // LargeChange is the visible size, so Maximum + 1 - LargeChange is the last value
                // that still fills the box.
                this.hScrollBar.LargeChange = this.pictureBox.ClientSize.Width;
                this.vScrollBar.LargeChange = this.pictureBox.ClientSize.Height;
                // With both factors at 1 and the mouse at 0 the value stays 0. Maximum becomes 767
                // and the largest value 767 + 1 - 768 = 0, so both bars start disabled.
                this.AdjustScrollBars(0, 0);
                System.Drawing.Color frameColor = System.Drawing.Color.FromArgb(255, 64, 64, 64);
                this._selFramePen = new System.Drawing.Pen(frameColor);
                this._selFrameDashPen = new System.Drawing.Pen(System.Drawing.Color.White);
                // White dashes are drawn over the solid dark frame, so the outline shows on both
                // light and dark ground.
                this._selFrameDashPen.DashPattern = new float[] { 4f, 4f };
                this._selFrameDashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                this._selAnchorOuterBrush = new System.Drawing.SolidBrush(frameColor);
                this._selAnchorInnerBrush = System.Drawing.Brushes.White;
                this._selBodyPath = new System.Drawing.Drawing2D.GraphicsPath();
                this._selResizeAnchorPath = new System.Drawing.Drawing2D.GraphicsPath();
                this._selRotateArrow = new RotateArrow();
                this._selRotateArrowMatrix = new System.Drawing.Drawing2D.Matrix();
                this._selRegionPath = new System.Drawing.Drawing2D.GraphicsPath();
                // Entries stay null until UpdateSelectionRegions first runs.
                this._selRegions = new System.Drawing.Region[10];
                this._selPts = new System.Drawing.PointF[9];
                this._selPos = new System.Drawing.PointF[9];
                this._selBodyPathPts = new System.Drawing.PointF[4];
                this._selResizeAnchorPts = new System.Drawing.PointF[4];
                this._selResizeAnchorPathPts = new System.Drawing.PointF[4];
                this._selResizeAnchorRegionPts = new System.Drawing.PointF[4];
                this._selRotateAnchorRegionPts = new System.Drawing.PointF[4];
                this._selRegionPathPts = new System.Drawing.PointF[4];
                // Sets cos 1 and sin 0, so paths built before any rotation are axis-aligned.
                this.SetSelectionAngle(0f);

                // Drawn resize squares: 6 pixels across, centred on each anchor point.
                float pathHalf = this._selResizeAnchorPathSizeHalf;
                this._selResizeAnchorPts[0] = new System.Drawing.PointF(-pathHalf, -pathHalf);
                this._selResizeAnchorPts[1] = new System.Drawing.PointF(pathHalf, -pathHalf);
                this._selResizeAnchorPts[2] = new System.Drawing.PointF(pathHalf, pathHalf);
                this._selResizeAnchorPts[3] = new System.Drawing.PointF(-pathHalf, pathHalf);

                // Resize hit squares: 20 pixels across.
                float resizeHalf = this._selResizeAnchorRegionSizeHalf;
                this._selResizeAnchorRegionPts[0] = new System.Drawing.PointF(-resizeHalf, -resizeHalf);
                this._selResizeAnchorRegionPts[1] = new System.Drawing.PointF(resizeHalf, -resizeHalf);
                this._selResizeAnchorRegionPts[2] = new System.Drawing.PointF(resizeHalf, resizeHalf);
                this._selResizeAnchorRegionPts[3] = new System.Drawing.PointF(-resizeHalf, resizeHalf);

                // Rotate hit square: 30 pixels across, centred on the handle point.
                float rotateHalf = this._selRotateAnchorRegionSizeHalf;
                this._selRotateAnchorRegionPts[0] = new System.Drawing.PointF(-rotateHalf, -rotateHalf);
                this._selRotateAnchorRegionPts[1] = new System.Drawing.PointF(rotateHalf, -rotateHalf);
                this._selRotateAnchorRegionPts[2] = new System.Drawing.PointF(rotateHalf, rotateHalf);
                this._selRotateAnchorRegionPts[3] = new System.Drawing.PointF(-rotateHalf, rotateHalf);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        //--- Methods ---
        public void SetObjects(bool enabled)
        {
            // Repaints only on a real change, because UpdateImage redraws the whole map.
            if (this._objects != enabled)
            {
                this._objects = enabled;
                this.UpdateImage();
            }
        }

        public void SetMarkers(bool enabled)
        {
            if (this._markers != enabled)
            {
                this._markers = enabled;
                this.UpdateImage();
            }
        }

        public void SetCheckers(bool enabled)
        {
            if (this._checkers != enabled)
            {
                this._checkers = enabled;
                this.UpdateImage();
            }
        }

        public void ZoomIn(int mouseX, int mouseY)
        {
            // Stops at 16; with ratio 2, a factor of 8 may still go up to 16.
            if (this._zoomFactor < 16)
            {
                this.SetZoomFactor(this._zoomRatio * this._zoomFactor, mouseX, mouseY);
            }
        }

        public void ZoomOut(int mouseX, int mouseY)
        {
            // Integer division: 16 / 2 = 8 and so on down to 1.
            if (this._zoomFactor > 1)
            {
                this.SetZoomFactor(this._zoomFactor / this._zoomRatio, mouseX, mouseY);
            }
        }

        public void ResetZoom()
        {
            // With the mouse at (0, 0) the top-left corner stays put: at old factor 4 and scroll
            // 1000, the new scroll is 1 * 1000 / 4 = 250.
            this.SetZoomFactor(1, 0, 0);
        }

        public void SetZoomFactor(int val, int mouseX, int mouseY)
        {
            // The old factor is kept before being replaced, because the offsets and
            // AdjustScrollBars rescale by new / old.
            this._zoomFactorOld = this._zoomFactor;
            this._zoomFactor = val;
            // Setting scroll bar Maximum and Value below can raise ValueChanged; the flag makes
            // those handlers do nothing until this method is done.
            this._zooming = true;
            // Divides first, then multiplies: an offset of 600 at factor 4 becomes 600 / 4 * 2 =
            // 300 at factor 2.
            this._offsetX = this._offsetX / this._zoomFactorOld * val;
            this._offsetY = this._offsetY / this._zoomFactorOld * val;
            this._zoomedWidth = val * 768;
            this._zoomedHeight = val * 768;
            // Scroll bars come first, because ImageToPictureBox in AdjustSelectionCenter subtracts
            // their new values. Then come size, points, paths, regions and the picture, in that
            // order.
            this.AdjustScrollBars(mouseX, mouseY);
            this.AdjustSelectionCenter();
            this.AdjustSelectionSize();
            this.UpdateSelectionPaths();
            this.UpdateSelectionRegions();
            this.UpdatePictureBox();
            this._zooming = false;
        }

        public void AdjustScrollBars(int mouseX, int mouseY)
        {
            // Keeps the map point under the mouse fixed on screen: its zoomed position (mouse +
            // scroll) is scaled by new / old, then the mouse offset is taken off. Going from 1 to
            // 2 with mouse 100 and scroll 0 gives 2 * 100 - 100 = 100.
            int scrollX = this._zoomFactor * (mouseX + this.hScrollBar.Value) / this._zoomFactorOld - mouseX;
            // A scroll bar's range includes Maximum, so Maximum is the zoomed size minus 1.
            this.hScrollBar.Maximum = this._zoomedWidth - 1;
            // One small step is one map cell, 6 image pixels, at the current zoom.
            this.hScrollBar.SmallChange = this._zoomFactor * 6;
            // The last value that still fills the box: at zoom 2, 1535 + 1 - 768 = 768.
            int maxX = this.hScrollBar.Maximum + (1 - this.hScrollBar.LargeChange);
            this.hScrollBar.Value = Math.Min(Math.Max(scrollX, 0), maxX);
            // At zoom 1 this is 0 and the bar is turned off.
            this.hScrollBar.Enabled = maxX > 0;

            int scrollY = this._zoomFactor * (mouseY + this.vScrollBar.Value) / this._zoomFactorOld - mouseY;
            this.vScrollBar.Maximum = this._zoomedHeight - 1;
            this.vScrollBar.SmallChange = this._zoomFactor * 6;
            int maxY = this.vScrollBar.Maximum + (1 - this.vScrollBar.LargeChange);
            this.vScrollBar.Value = Math.Min(Math.Max(scrollY, 0), maxY);
            this.vScrollBar.Enabled = maxY > 0;
        }

        public void MoveOffsets(int deltaX, int deltaY)
        {
            int width = this._zoomedWidth;
            // C#'s % keeps the sign of the left side, so a negative remainder has the size added.
            // With width 768, offset 10 and delta -30, the remainder is -20, which becomes 748.
            int wrappedX = (deltaX + this._offsetX) % width;
            if (wrappedX < 0)
            {
                wrappedX = width + wrappedX;
            }
            this._offsetX = wrappedX;
            int height = this._zoomedHeight;
            int wrappedY = (deltaY + this._offsetY) % height;
            if (wrappedY < 0)
            {
                wrappedY = height + wrappedY;
            }
            this._offsetY = wrappedY;
        }

        public void SetSelectionAngle(float degrees)
        {
            this._selAngle = degrees;
            // Cos and sin are cached here so each path rebuild does not recompute them.
            double radians = PopGen.Program.DegToRad(degrees);
            this._selCos = (float)Math.Cos(radians);
            this._selSin = (float)Math.Sin(radians);
        }

        public void SetSelectionCenter(float renderX, float renderY)
        {
            // The point in zoomed map pixels, before any wrap.
            float absX = this.hScrollBar.Value + renderX;
            float absY = this.vScrollBar.Value + renderY;
            // Inside the map the render coordinate is kept as given. Outside, Program.Wrap brings
            // it back onto the map and the scroll value is taken off again, so a frame dragged
            // past the edge shows up on the other side.
            if (absX >= 0f && absX < this._zoomedWidth)
            {
                this._selRenderCenter.X = renderX;
            }
            else
            {
                this._selRenderCenter.X = PopGen.Program.Wrap(absX, this._zoomedWidth) - this.hScrollBar.Value;
            }
            if (absY >= 0f && absY < this._zoomedHeight)
            {
                this._selRenderCenter.Y = renderY;
            }
            else
            {
                this._selRenderCenter.Y = PopGen.Program.Wrap(absY, this._zoomedHeight) - this.vScrollBar.Value;
            }
            // The image-space centre follows, so it survives later zoom and scroll changes.
            this._selCenter = this.PictureBoxToImage(this._selRenderCenter);
        }

        public void SetSelectionSize(float renderW, float renderH)
        {
            int width = this._zoomedWidth;
            // Each axis is clamped to ±the zoomed size and keeps its sign. At zoom 2 a width of
            // 2000 becomes 1536, and _selSize.Width becomes 768.
            this._selRenderSize.Width = Math.Min(Math.Max(renderW, -width), width);
            int height = this._zoomedHeight;
            this._selRenderSize.Height = Math.Min(Math.Max(renderH, -height), height);
            this._selSize.Width = this._selRenderSize.Width / this._zoomFactor;
            this._selSize.Height = this._selRenderSize.Height / this._zoomFactor;
            // Only the relative points are refreshed; callers rebuild the paths themselves.
            this.UpdateSelectionPoints();
        }

        public void AdjustSelectionCenter()
        {
            // Recomputes the screen position after zoom, scroll or pan.
            this._selRenderCenter = this.ImageToPictureBox(this._selCenter);
        }

        public void AdjustSelectionSize()
        {
            // Scales the stored image size to the current zoom; at zoom 4 a 6-pixel cell frame is
            // 24 render pixels.
            this._selRenderSize.Width = this._zoomFactor * this._selSize.Width;
            this._selRenderSize.Height = this._zoomFactor * this._selSize.Height;
            this.UpdateSelectionPoints();
        }

        public void UpdateSelectionPoints()
        {
            // The halves are negative for a negative size, which swaps which edge sits at "top" or
            // "left". The anchors still land on the frame's four edges and corners.
            float halfW = this._selRenderSize.Width * 0.5f;
            float halfH = this._selRenderSize.Height * 0.5f;
            float top = -halfH;
            float left = -halfW;
            this._selPts[0].Y = top;
            this._selPts[0].X = 0f;
            this._selPts[1].Y = halfH;
            this._selPts[1].X = 0f;
            this._selPts[2].Y = 0f;
            this._selPts[2].X = left;
            this._selPts[3].Y = 0f;
            this._selPts[3].X = halfW;
            this._selPts[4].Y = top;
            this._selPts[4].X = left;
            this._selPts[5].Y = top;
            this._selPts[5].X = halfW;
            this._selPts[6].Y = halfH;
            this._selPts[6].X = left;
            this._selPts[7].Y = halfH;
            this._selPts[7].X = halfW;
            // The handle sits 25 pixels beyond the frame's top edge, on the -Y side whatever the
            // sign of the height. For height 40 it is at y = -45.
            this._selPts[8].Y = -(this._selRotateAnchorDist + Math.Abs(halfH));
            this._selPts[8].X = 0f;
        }

        public void UpdateSelectionPaths()
        {
            for (int n = 0; n < 9; n++)
            {
                PointF pt = this._selPts[n];
                // Rotates each point by _selAngle around the origin, then moves it to the render
                // centre. With y pointing down, a positive angle turns clockwise on screen.
                this._selPos[n].X = (float)(this._selRenderCenter.X + ((double)this._selCos * pt.X - (double)this._selSin * pt.Y));
                this._selPos[n].Y = (float)(this._selRenderCenter.Y + ((double)this._selCos * pt.Y + (double)this._selSin * pt.X));
            }
            this._selBodyPath.Reset();
            // Corners in the order top-left, top-right, bottom-right, bottom-left go round the
            // frame, so the polygon does not cross itself.
            this._selBodyPathPts[0] = this._selPos[4];
            this._selBodyPathPts[1] = this._selPos[5];
            this._selBodyPathPts[2] = this._selPos[7];
            this._selBodyPathPts[3] = this._selPos[6];
            this._selBodyPath.AddPolygon(this._selBodyPathPts);
            this._selResizeAnchorPath.Reset();
            // Only the eight resize anchors get squares; point 8 is the rotate handle.
            for (int anchor = 0; anchor < 8; anchor++)
            {
                for (int corner = 0; corner < 4; corner++)
                {
                    PointF pt = this._selResizeAnchorPts[corner];
                    // Each square is turned by the frame's angle around its own anchor point, so
                    // it stays lined up with the frame.
                    this._selResizeAnchorPathPts[corner].X = (float)(this._selPos[anchor].X + ((double)this._selCos * pt.X - (double)this._selSin * pt.Y));
                    this._selResizeAnchorPathPts[corner].Y = (float)(this._selPos[anchor].Y + ((double)this._selCos * pt.Y + (double)this._selSin * pt.X));
                }
                this._selResizeAnchorPath.AddPolygon(this._selResizeAnchorPathPts);
            }
            this._selRotateArrowMatrix.Reset();
            // Matrix operations prepend by default, so the arrow is turned by the angle first and
            // then moved to the handle point.
            this._selRotateArrowMatrix.Translate(this._selPos[8].X, this._selPos[8].Y);
            this._selRotateArrowMatrix.Rotate(this._selAngle);
        }

        public void UpdateSelectionRegions()
        {
            // Each Region holds a GDI handle, so the old ones are disposed before they are
            // replaced.
            for (int n = 0; n < 10; n++)
            {
                System.Drawing.Region region = this._selRegions[n];
                if (region != null)
                {
                    region.Dispose();
                }
            }
            // Uses the _selPos points from UpdateSelectionPaths, which must have run first. The
            // larger 20-pixel squares make anchors easier to hit than they look.
            for (int anchor = 0; anchor < 8; anchor++)
            {
                for (int corner = 0; corner < 4; corner++)
                {
                    PointF pt = this._selResizeAnchorRegionPts[corner];
                    this._selRegionPathPts[corner].X = (float)(this._selPos[anchor].X + ((double)this._selCos * pt.X - (double)this._selSin * pt.Y));
                    this._selRegionPathPts[corner].Y = (float)(this._selPos[anchor].Y + ((double)this._selCos * pt.Y + (double)this._selSin * pt.X));
                }
                this._selRegionPath.Reset();
                this._selRegionPath.AddPolygon(this._selRegionPathPts);
                this._selRegions[anchor] = new System.Drawing.Region(this._selRegionPath);
            }
            for (int corner = 0; corner < 4; corner++)
            {
                PointF pt = this._selRotateAnchorRegionPts[corner];
                this._selRegionPathPts[corner].X = (float)(this._selPos[8].X + ((double)this._selCos * pt.X - (double)this._selSin * pt.Y));
                this._selRegionPathPts[corner].Y = (float)(this._selPos[8].Y + ((double)this._selCos * pt.Y + (double)this._selSin * pt.X));
            }
            this._selRegionPath.Reset();
            this._selRegionPath.AddPolygon(this._selRegionPathPts);
            this._selRegions[8] = new System.Drawing.Region(this._selRegionPath);
            // The body region reuses the outline path, so it is as current as the last
            // UpdateSelectionPaths.
            this._selRegions[9] = new System.Drawing.Region(this._selBodyPath);
        }

        public PointF ImageToPictureBox(PointF p)
        {
            float x = (float)((double)this._zoomFactor * p.X + this._offsetX);
            float y = (float)((double)this._zoomFactor * p.Y + this._offsetY);
            float width = this._zoomedWidth;
            if (x >= width)
            {
                x = x - width;
            }
            float height = this._zoomedHeight;
            if (y >= height)
            {
                y = y - height;
            }
            return new PointF(x - this.hScrollBar.Value, y - this.vScrollBar.Value);
        }

        public PointF PictureBoxToImage(PointF p)
        {
            float x = (float)((double)p.X - this._offsetX + this.hScrollBar.Value);
            float y = (float)((double)p.Y - this._offsetY + this.vScrollBar.Value);
            if (x < 0f)
            {
                x = this._zoomedWidth + x;
            }
            if (y < 0f)
            {
                y = this._zoomedHeight + y;
            }
            return new PointF(x / this._zoomFactor, y / this._zoomFactor);
        }

        /// <summary>
        /// Draws the map into _imgBmp at 6 pixels a cell, with the layers that are switched on.
        /// </summary>
        public void UpdateImage()
        {
            // Map data is read from the generator state owned by ScriptForm's single instance.
            PopGen.Generator.State state = Gui.ScriptForm.Instance.Generator._state;
            int[] pixels = new int[768 * 768];
            for (int cellY = 0; cellY < PopGen.Generator.MapSize; cellY++)
            {
                for (int cellX = 0; cellX < PopGen.Generator.MapSize; cellX++)
                {
                    int height = state._heights[cellX, cellY];
                    // Water is one blue; land goes from green at the coast to pale at 1023.
                    float t = height / 1023f;
                    // Odd cells of the checkerboard are darkened to 85 %.
                    float shade = this._checkers && (cellX + cellY) % 2 == 1 ? 0.85f : 1f;
                    // Worked example: height 1023 gives t = 1 and the colour (240, 230, 220);
                    // height 1 is almost (40, 130, 40).
                    Color color = height == 0 ? Color.FromArgb(30, 80, 160) : Color.FromArgb((int)(40 + 200 * t), (int)(130 + 100 * t), (int)(40 + 180 * t));
                    // ToArgb packs alpha, red, green and blue into one int, the layout a
                    // Format32bppArgb bitmap holds per pixel.
                    int argb = Color.FromArgb((int)(color.R * shade), (int)(color.G * shade), (int)(color.B * shade)).ToArgb();
                    for (int n = 0; n < 36; n++)
                    {
                        // n / 6 is the row and n % 6 the column inside the 6 by 6 block. For cell
                        // (2, 1) and n = 7 the pixel is row 7, column 13.
                        pixels[(cellY * 6 + n / 6) * 768 + cellX * 6 + n % 6] = argb;
                    }
                }
            }
            Rectangle rect = new Rectangle(0, 0, 768, 768);
            BitmapData data = this._imgBmp.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            // The copy overwrites every pixel of the bitmap, so objects and markers are drawn only
            // after it.
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            this._imgBmp.UnlockBits(data);
            using (Graphics g = Graphics.FromImage(this._imgBmp))
            {
                if (this._objects)
                {
                    foreach (PopGen.Generator.MapObject o in state._objects)
                    {
                        // The icon of type t is the t-th 6 x 6 square of the strip.
                        g.DrawImage(this._thingsBmp, new Rectangle(o._cell.X * 6, o._cell.Y * 6, 6, 6), new Rectangle((o._type - 1) * 6, 0, 6, 6), GraphicsUnit.Pixel);
                    }
                }
                if (this._markers)
                {
                    foreach (Point m in state._markers)
                    {
                        // GDI+ outlines a width-5 rectangle across 6 pixels, so each marker frames
                        // its whole cell.
                        g.DrawRectangle(Pens.White, m.X * 6, m.Y * 6, 5, 5);
                    }
                }
            }
            // The unzoomed image has changed, so the zoomed view is rebuilt from it.
            this.UpdatePictureBox();
        }

        /// <summary>
        /// Draws _imgBmp into _picBmp zoomed, scrolled and offset, the map repeated as it wraps.
        /// </summary>
        public void UpdatePictureBox()
        {
            int[] image = new int[768 * 768];
            int[] picture = new int[768 * 768];
            Rectangle rect = new Rectangle(0, 0, 768, 768);
            BitmapData data = this._imgBmp.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(data.Scan0, image, 0, image.Length);
            this._imgBmp.UnlockBits(data);
            // The reverse of ImageToPictureBox, wrapped the whole way, gives the source pixel; the
            // source column of each box column is the same on every row.
            int[] imageXs = new int[768];
            for (int x = 0; x < 768; x++)
            {
                // Worked example: at zoom 2 with scroll 100 and offset 0, box column 10 reads
                // image column 110 / 2 = 55.
                imageXs[x] = PopGen.Program.Wrap(x + this.hScrollBar.Value - this._offsetX, this._zoomedWidth) / this._zoomFactor;
            }
            for (int y = 0; y < 768; y++)
            {
                int imageY = PopGen.Program.Wrap(y + this.vScrollBar.Value - this._offsetY, this._zoomedHeight) / this._zoomFactor;
                for (int x = 0; x < 768; x++)
                {
                    // Nearest-neighbour copy: each image pixel fills a zoom-by-zoom block of the
                    // box.
                    picture[y * 768 + x] = image[imageY * 768 + imageXs[x]];
                }
            }
            data = this._picBmp.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(picture, 0, data.Scan0, picture.Length);
            this._picBmp.UnlockBits(data);
            // Refresh raises Paint, which draws the selection over the new picture.
            this.pictureBox.Refresh();
        }

        /// <summary>
        /// The selection as map cells, [x, y]: true where a cell's centre lies inside the rotated
        /// frame, on either side of the wrap. Null when nothing is selected.
        /// </summary>
        public bool[,] GetSelection()
        {
            if (this._selState == PreviewControl.SelectionState.None)
            {
                return null;
            }
            bool[,] cells = new bool[PopGen.Generator.MapSize, PopGen.Generator.MapSize];
            // The negative angle turns cell offsets back into the frame's own axes.
            double rad = -PopGen.Program.DegToRad(this._selAngle);
            // Abs, because a size dragged up or left is negative.
            float halfW = Math.Abs(this._selSize.Width) / 2f;
            float halfH = Math.Abs(this._selSize.Height) / 2f;
            for (int y = 0; y < PopGen.Generator.MapSize; y++)
            {
                for (int x = 0; x < PopGen.Generator.MapSize; x++)
                {
                    // Cell centres lie at x * 6 + 3 in image pixels; the offset from the frame
                    // centre is wrapped onto the map.
                    float dx = PopGen.Program.Wrap(x * 6 + 3 - this._selCenter.X, 768f);
                    float dy = PopGen.Program.Wrap(y * 6 + 3 - this._selCenter.Y, 768f);
                    // A frame reaches at most 543 pixels from its centre, so the copy of the cell
                    // on this side of the wrap and the one a map away are the only ones to test.
                    for (int copy = 0; copy < 4; copy++)
                    {
                        // copy % 2 chooses the x shift and copy / 2 the y shift: 0 is no shift, 1
                        // shifts x, 2 shifts y and 3 shifts both.
                        PointF local = PopGen.Program.Rotate(new PointF(dx - 768 * (copy % 2), dy - 768 * (copy / 2)), rad);
                        // OR-ing means one copy inside the frame is enough to select the cell.
                        cells[x, y] |= Math.Abs(local.X) <= halfW && Math.Abs(local.Y) <= halfH;
                    }
                }
            }
            return cells;
        }

        private void DisposeComponents()
        {
            // Releases the designer-created components, which include the context menu.
            if (this.components != null)
            {
                this.components.Dispose();
            }
            // The bitmaps and drawing objects hold GDI handles that the container does not own.
            // The inner anchor brush is the shared system brush, so it stays.
            this.pictureBox.Image = null;
            this._picBmp.Dispose();
            this._imgBmp.Dispose();
            this._thingsBmp.Dispose();
            this._selFramePen.Dispose();
            this._selFrameDashPen.Dispose();
            this._selAnchorOuterBrush.Dispose();
            this._selBodyPath.Dispose();
            this._selResizeAnchorPath.Dispose();
            this._selRotateArrow.outerPath.Dispose();
            this._selRotateArrow.innerPath.Dispose();
            this._selRotateArrowMatrix.Dispose();
            this._selRegionPath.Dispose();
            // Some entries may still be null if no regions were ever built.
            foreach (System.Drawing.Region region in this._selRegions)
            {
                if (region != null)
                {
                    region.Dispose();
                }
            }
        }

        /// <summary>
        /// Designer layout: a 768 by 768 picture box at the origin with the context menu, a
        /// 17-pixel scroll bar at the right and another at the bottom, giving 785 by 785 in all. It
        /// also wires the mouse, paint, scroll and wheel handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewControl));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMarkersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.deleteLandToolStripMenuItem,
            this.deleteObjectsToolStripMenuItem,
            this.deleteMarkersToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(181, 114);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("deleteToolStripMenuItem.Image");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // deleteLandToolStripMenuItem
            // 
            this.deleteLandToolStripMenuItem.Name = "deleteLandToolStripMenuItem";
            this.deleteLandToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteLandToolStripMenuItem.Text = "Delete Land";
            this.deleteLandToolStripMenuItem.Click += new System.EventHandler(this.deleteLandToolStripMenuItem_Click);
            // 
            // deleteObjectsToolStripMenuItem
            // 
            this.deleteObjectsToolStripMenuItem.Name = "deleteObjectsToolStripMenuItem";
            this.deleteObjectsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteObjectsToolStripMenuItem.Text = "Delete Objects";
            this.deleteObjectsToolStripMenuItem.Click += new System.EventHandler(this.deleteObjectsToolStripMenuItem_Click);
            // 
            // deleteMarkersToolStripMenuItem
            // 
            this.deleteMarkersToolStripMenuItem.Name = "deleteMarkersToolStripMenuItem";
            this.deleteMarkersToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteMarkersToolStripMenuItem.Text = "Delete Markers";
            this.deleteMarkersToolStripMenuItem.Click += new System.EventHandler(this.deleteMarkersToolStripMenuItem_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.ContextMenuStrip = this.contextMenuStrip;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(768, 768);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseEnter += new System.EventHandler(this.pictureBox_MouseEnter);
            this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // vScrollBar
            // 
            this.vScrollBar.Location = new System.Drawing.Point(768, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 768);
            this.vScrollBar.TabIndex = 1;
            this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
            // 
            // hScrollBar
            // 
            this.hScrollBar.Location = new System.Drawing.Point(0, 768);
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(768, 17);
            this.hScrollBar.TabIndex = 2;
            this.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar_ValueChanged);
            // 
            // PreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hScrollBar);
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.pictureBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PreviewControl";
            this.Size = new System.Drawing.Size(785, 785);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PreviewControl_MouseWheel);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Order matters: the values match the indices of _selPts and _selRegions, and MouseDown
        /// casts a region index straight to this type.
        /// </summary>
        public enum SelectionComponent
        {
            Top,
            Bottom,
            Left,
            Right,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Rotate,
            Body
        }

        /// <summary>
        /// None means no frame. Create is a new frame being dragged out. Idle is a frame with
        /// handles. Move, Resize and Rotate are drags on that frame. Fixed is a one-cell frame from
        /// a plain click, drawn without handles.
        /// </summary>
        public enum SelectionState
        {
            None,
            Create,
            Idle,
            Move,
            Resize,
            Rotate,
            Fixed
        }

        //--- Eventos ---
        private void deleteLandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each item passes one value to MapForm.Remove: 1 here, 2 for objects, 4 for markers.
            // Plain Delete passes MapForm's current edit types.
            MapForm.Instance.Remove(1);
        }

        private void deleteObjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapForm.Instance.Remove(2);
        }

        private void deleteMarkersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapForm.Instance.Remove(4);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapForm.Instance.Remove(MapForm.Instance.GetEditTypes());
        }

        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            this._mouseOver = true;
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            // Clears the three status fields that MouseMove fills while the pointer is over the
            // map.
            MapForm.Instance.UpdateStatus(string.Empty, string.Empty, string.Empty);
            this._mouseOver = false;
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Under Mono the wheel goes to the focused control, so a click on the map takes it.
            this.Focus();
            // The middle button starts a pan; MouseMove does the moving and MouseUp ends it.
            if (e.Button != MouseButtons.Left)
            {
                if (e.Button == MouseButtons.Middle)
                {
                    this.pictureBox.Cursor = Cursors.SizeAll;
                    this._mouseMiddleDown = true;
                    this._mouseMiddleDownPt = e.Location;
                }
            }
            else
            {
                // Handles are tested only when Idle; in that state UpdateSelectionRegions has
                // already filled every region.
                if (this._selState == PreviewControl.SelectionState.Idle)
                {
                    int hit = 0;
                    // Regions are tested in index order and the first hit wins: resize anchors
                    // before the rotate handle before the body.
                    while (hit < 10 && !this._selRegions[hit].IsVisible(e.Location))
                    {
                        hit++;
                    }
                    if (hit < 10)
                    {
                        switch (hit)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                // The drag size is worked out from the size at the press, not
                                // added up step by step.
                                this._selResizeStart = this._selRenderSize;
                                this._selState = PreviewControl.SelectionState.Resize;
                                break;
                            case 8:
                                // Vector from the centre to the press; MouseMove measures the
                                // angle between this and the current vector.
                                this._selRotateStart.X = e.X - this._selRenderCenter.X;
                                this._selRotateStart.Y = e.Y - this._selRenderCenter.Y;
                                this._selAngleStart = this._selAngle;
                                this._selState = PreviewControl.SelectionState.Rotate;
                                break;
                            case 9:
                                this._selMoveStart = this._selRenderCenter;
                                this._selState = PreviewControl.SelectionState.Move;
                                break;
                        }
                        // The cast relies on the enum order matching the region index.
                        this._selComp = (PreviewControl.SelectionComponent)hit;
                    }
                }
                // Recorded even when nothing was hit, so a drag from state None starts a new
                // frame.
                this._mouseLeftDown = true;
                this._mouseLeftDownPt = e.Location;
            }
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._mouseMiddleDown)
            {
                // Panning uses the change since the last event, unlike left drags, which measure
                // from the press.
                this.MoveOffsets(e.X - this._mousePtOld.X, e.Y - this._mousePtOld.Y);
                this.AdjustSelectionCenter();
                this.UpdateSelectionPaths();
                // Regions are not rebuilt while panning; the middle-button MouseUp rebuilds them
                // once.
                this.UpdatePictureBox();
            }
            else if (this._mouseLeftDown)
            {
                PointF move = new PointF(e.X - this._mouseLeftDownPt.X, e.Y - this._mouseLeftDownPt.Y);
                // Only real movement starts a new frame. A press and release on the same point
                // stays None and becomes a one-cell Fixed frame on release.
                if (this._selState == PreviewControl.SelectionState.None && e.Location != this._mouseLeftDownPt)
                {
                    this._selState = PreviewControl.SelectionState.Create;
                }
                switch (this._selState)
                {
                    case PreviewControl.SelectionState.Create:
                        // The centre is halfway between the press and the pointer, and the size is
                        // the signed drag. Press (100, 100) to (160, 40) gives centre (130, 70)
                        // and size (60, -60).
                        this.SetSelectionCenter(this._mouseLeftDownPt.X + move.X / 2f, this._mouseLeftDownPt.Y + move.Y / 2f);
                        this.SetSelectionSize(move.X, move.Y);
                        break;
                    case PreviewControl.SelectionState.Move:
                        this.SetSelectionCenter(this._selMoveStart.X + move.X, this._selMoveStart.Y + move.Y);
                        break;
                    case PreviewControl.SelectionState.Resize:
                        // The move along the frame's own axes; the centre stays, so the dragged
                        // side moves by it and the opposite side by as much the other way.
                        PointF axes = PopGen.Program.Rotate(move, -PopGen.Program.DegToRad(this._selAngle));
                        float width = this._selResizeStart.Width;
                        float height = this._selResizeStart.Height;
                        PreviewControl.SelectionComponent comp = this._selComp;
                        if (comp == PreviewControl.SelectionComponent.Left || comp == PreviewControl.SelectionComponent.TopLeft || comp == PreviewControl.SelectionComponent.BottomLeft)
                        {
                            // The change is doubled because the centre stays put. Grabbing Right
                            // on a 100-wide frame at angle 0 and moving 10 pixels gives 120.
                            // Corner anchors match one width test and one height test.
                            width -= 2f * axes.X;
                        }
                        if (comp == PreviewControl.SelectionComponent.Right || comp == PreviewControl.SelectionComponent.TopRight || comp == PreviewControl.SelectionComponent.BottomRight)
                        {
                            width += 2f * axes.X;
                        }
                        if (comp == PreviewControl.SelectionComponent.Top || comp == PreviewControl.SelectionComponent.TopLeft || comp == PreviewControl.SelectionComponent.TopRight)
                        {
                            height -= 2f * axes.Y;
                        }
                        if (comp == PreviewControl.SelectionComponent.Bottom || comp == PreviewControl.SelectionComponent.BottomLeft || comp == PreviewControl.SelectionComponent.BottomRight)
                        {
                            height += 2f * axes.Y;
                        }
                        this.SetSelectionSize(width, height);
                        break;
                    case PreviewControl.SelectionState.Rotate:
                        PointF now = new PointF(e.X - this._selRenderCenter.X, e.Y - this._selRenderCenter.Y);
                        // The turn since the press, in degrees, is added to the starting angle and
                        // wrapped to 360.
                        double turn = PopGen.Program.RadToDeg(PopGen.Program.AngleBetween(this._selRotateStart, now));
                        this.SetSelectionAngle(PopGen.Program.Wrap((float)(this._selAngleStart + turn), 360f));
                        break;
                }
                // Only paths and the picture are refreshed during the drag; MouseUp rebuilds the
                // hit regions.
                this.UpdateSelectionPaths();
                this.pictureBox.Refresh();
            }
            // A drag goes on past the box's edge, where the map wraps round again.
            PointF cell = this.PictureBoxToImage(e.Location);
            // Wrapping before dividing by 6 keeps the cell index inside the height array.
            int cellX = (int)PopGen.Program.Wrap(cell.X, 768f) / 6;
            int cellY = (int)PopGen.Program.Wrap(cell.Y, 768f) / 6;
            int cellHeight = Gui.ScriptForm.Instance.Generator._state._heights[cellX, cellY];
            MapForm.Instance.UpdateStatus("X: " + cellX, "Y: " + cellY, "Height: " + cellHeight);
            // Stored after every move, so the next pan delta starts from here.
            this._mousePtOld = e.Location;
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                if (e.Button == MouseButtons.Middle)
                {
                    // Catches the hit regions up with the pan, since MouseMove skipped them.
                    this.UpdateSelectionRegions();
                    this.pictureBox.Cursor = Cursors.Default;
                    this._mouseMiddleDown = false;
                }
            }
            else
            {
                if (this._selState != PreviewControl.SelectionState.None)
                {
                    // The end of a Create, Move, Resize or Rotate drag leaves a frame with handles
                    // and fresh regions.
                    if (this._selState != PreviewControl.SelectionState.Idle && this._selState != PreviewControl.SelectionState.Fixed)
                    {
                        this._selState = PreviewControl.SelectionState.Idle;
                        this.UpdateSelectionRegions();
                    }
                    else
                    {
                        // A click while Idle that hits no handle or body, or any click while
                        // Fixed, clears the selection and resets the angle.
                        this._selState = PreviewControl.SelectionState.None;
                        this.SetSelectionAngle(0f);
                    }
                }
                else
                {
                    // A click with no frame and no drag selects the single cell under the pointer.
                    this._selState = PreviewControl.SelectionState.Fixed;
                    int width = this._zoomedWidth;
                    // The same wrap as PictureBoxToImage, done in integers.
                    int imageX = (e.X + (this.hScrollBar.Value - this._offsetX)) % width;
                    if (imageX < 0)
                    {
                        imageX = width + imageX;
                    }
                    imageX = imageX / this._zoomFactor;
                    int height = this._zoomedHeight;
                    int imageY = (e.Y + (this.vScrollBar.Value - this._offsetY)) % height;
                    if (imageY < 0)
                    {
                        imageY = height + imageY;
                    }
                    imageY = imageY / this._zoomFactor;
                    // Integer division gives the cell, and +0.5 then * 6 gives its centre: image x
                    // 100 is cell 16, with centre 99.
                    this._selCenter.X = (imageX / 6 + 0.5f) * 6f;
                    this._selCenter.Y = (imageY / 6 + 0.5f) * 6f;
                    // One cell is 6 image pixels on each side.
                    this._selSize.Width = 6f;
                    this._selSize.Height = 6f;
                    this.AdjustSelectionCenter();
                    this.AdjustSelectionSize();
                    this.UpdateSelectionPaths();
                    this.UpdateSelectionRegions();
                }
                this.pictureBox.Refresh();
                this.pictureBox.Cursor = Cursors.Default;
                this._mouseLeftDown = false;
            }
        }

        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (this._selState != PreviewControl.SelectionState.None)
            {
                // Anti-aliasing only when the frame is not at a right angle, so axis-aligned
                // frames keep sharp one-pixel lines.
                if (this._selAngle != 0f && this._selAngle != 90f && this._selAngle != 180f && this._selAngle != 270f)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                }
                // The dark pen goes first and the white dashes on top of it.
                e.Graphics.DrawPath(this._selFramePen, this._selBodyPath);
                e.Graphics.DrawPath(this._selFrameDashPen, this._selBodyPath);
                // Frames being created and one-cell Fixed frames show no handles.
                if (this._selState != PreviewControl.SelectionState.Create && this._selState != PreviewControl.SelectionState.Fixed)
                {
                    e.Graphics.FillPath(this._selAnchorInnerBrush, this._selResizeAnchorPath);
                    e.Graphics.DrawPath(this._selFramePen, this._selResizeAnchorPath);
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // The transform is set last because it applies to everything drawn after it,
                    // and only the arrow should be moved and turned.
                    e.Graphics.Transform = this._selRotateArrowMatrix;
                    e.Graphics.FillPath(this._selAnchorOuterBrush, this._selRotateArrow.outerPath);
                    e.Graphics.FillPath(this._selAnchorInnerBrush, this._selRotateArrow.innerPath);
                }
            }
        }

        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // During a zoom SetZoomFactor does these steps itself after the bars are set, so the
            // handler skips them.
            if (!this._zooming)
            {
                this.AdjustSelectionCenter();
                this.UpdateSelectionPaths();
                this.UpdateSelectionRegions();
                this.UpdatePictureBox();
            }
        }

        private void hScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Does the same as the vertical handler for horizontal scrolling.
            if (!this._zooming)
            {
                this.AdjustSelectionCenter();
                this.UpdateSelectionPaths();
                this.UpdateSelectionRegions();
                this.UpdatePictureBox();
            }
        }

        private void PreviewControl_MouseWheel(object sender, MouseEventArgs e)
        {
            // Deltas are added up, so a wheel reporting small steps zooms once per 120. An event
            // of 240 zooms once and leaves 120 for the next event.
            this._wheelDelta += e.Delta;
            if (this._wheelDelta >= 120)
            {
                this._wheelDelta -= 120;
                this.ZoomIn(e.X, e.Y);
            }
            else if (this._wheelDelta <= -120)
            {
                this._wheelDelta += 120;
                this.ZoomOut(e.X, e.Y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed GDI objects are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    // The finally block makes the base cleanup run even if releasing one of the
                    // objects throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
