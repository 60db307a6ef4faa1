// Stand-in for the GIS SDK's map control, written from the extension's calls. The renderer is not
// rebuilt: map coordinates are the control's pixel coordinates, and the sketch is drawn as dots.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;

namespace ESRI.ArcGIS.Mobile
{
    public class MapMouseEventArgs : MouseEventArgs
    {
        public MapMouseEventArgs(MouseEventArgs e, Coordinate mapCoordinate)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            MapCoordinate = mapCoordinate;
        }

        public Coordinate MapCoordinate { get; private set; }
    }
}

namespace ESRI.ArcGIS.Mobile.WinForms
{
    public class MapAction { }

    /// <summary>While it is the map's action, a click adds a vertex to each sketch.</summary>
    public class AddVertexSketchTool : MapAction { }

    public class SelectionMapAction : MapAction
    {
        private readonly List<FeatureDataTable> _selected = new List<FeatureDataTable>();
        public List<FeatureDataTable> SelectedFeatures { get { return _selected; } }
    }

    public class MapGraphicLayer { }

    public class SketchGraphicLayer : MapGraphicLayer
    {
        public Geometry Geometry { get; set; }
    }

    public class Map : Control
    {
        private readonly List<MapGraphicLayer> _graphicLayers = new List<MapGraphicLayer>();

        public Map()
        {
            DoubleBuffered = true;
            BackColor = Color.Beige;
        }

        public new event EventHandler<MapMouseEventArgs> MouseDoubleClick;

        public MapAction MapAction { get; set; }
        public List<MapGraphicLayer> MapGraphicLayers { get { return _graphicLayers; } }

        public Coordinate ToMap(System.Drawing.Point pixel) { return new Coordinate(pixel.X, pixel.Y); }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || !(MapAction is AddVertexSketchTool)) return;
            foreach (var layer in _graphicLayers.ToArray())
            {
                var sketch = layer as SketchGraphicLayer;
                if (sketch != null && sketch.Geometry != null) sketch.Geometry.AddVertex(ToMap(e.Location));
            }
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (MouseDoubleClick != null) MouseDoubleClick(this, new MapMouseEventArgs(e, ToMap(e.Location)));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var layer in _graphicLayers)
            {
                var sketch = layer as SketchGraphicLayer;
                if (sketch == null || sketch.Geometry == null) continue;
                foreach (var c in sketch.Geometry.CurrentPart)
                    e.Graphics.FillEllipse(Brushes.Red, (float)c.X - 3, (float)c.Y - 3, 6, 6);
            }
        }
    }
}
