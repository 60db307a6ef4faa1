// Stand-in for the GIS SDK's geometries, written from the extension's calls. The spatial tests,
// the buffer and the label point are handed on to NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Mobile.Geometries
{
    public enum GeometryType { Point, Polyline, Polygon, Multipoint }

    public enum GeometricRelationshipType { Contains }

    public class GeometryChangedEventArgs : EventArgs { }

    public class Coordinate
    {
        public Coordinate(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>A ring or path of a geometry.</summary>
    public class CoordinateCollection : List<Coordinate>
    {
        public CoordinateCollection() { }
        public CoordinateCollection(IEnumerable<Coordinate> coordinates) : base(coordinates) { }

        public bool IsCounterClockwise
        {
            get { return Count > 2 && NetTopologySuite.Algorithm.Orientation.IsCCW(Ring().Coordinates); }
        }

        internal Nts.Coordinate[] ToNts(bool close)
        {
            var list = this.Select(c => new Nts.Coordinate(c.X, c.Y)).ToList();
            if (close && list.Count > 0 && !list[0].Equals2D(list[list.Count - 1])) list.Add(list[0]);
            return list.ToArray();
        }

        internal Nts.LinearRing Ring() { return Geometry.Factory.CreateLinearRing(ToNts(true)); }
    }

    public abstract class Geometry
    {
        internal static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();
        private readonly List<CoordinateCollection> _parts = new List<CoordinateCollection> { new CoordinateCollection() };

        public event EventHandler<GeometryChangedEventArgs> GeometryChanged;

        public abstract GeometryType GeometryType { get; }
        public abstract bool IsValid { get; }
        public List<CoordinateCollection> Parts { get { return _parts; } }
        public CoordinateCollection CurrentPart { get { return _parts[_parts.Count - 1]; } }

        /// <summary>Adds a sketched vertex (a point takes it as its coordinate) and raises GeometryChanged.</summary>
        public virtual void AddVertex(Coordinate coordinate)
        {
            CurrentPart.Add(coordinate);
            OnGeometryChanged();
        }

        protected void OnGeometryChanged()
        {
            if (GeometryChanged != null) GeometryChanged(this, new GeometryChangedEventArgs());
        }

        public bool Within(Geometry other) { return ToNts().Within(other.ToNts()); }
        public bool Intersects(Geometry other) { return ToNts().Intersects(other.ToNts()); }
        public bool Contains(Geometry other) { return ToNts().Contains(other.ToNts()); }
        public double DistanceTo(Geometry other) { return ToNts().Distance(other.ToNts()); }

        public Polygon BufferGeometry(double distance) { return (Polygon)FromNts(ToNts().Buffer(distance)); }

        /// <summary>A copy with its own coordinates, as a cache keeps shapes.</summary>
        public Geometry Clone()
        {
            var copy = (Geometry)Activator.CreateInstance(GetType());
            copy._parts.Clear();
            foreach (var part in _parts) copy._parts.Add(new CoordinateCollection(part.Select(c => new Coordinate(c.X, c.Y))));
            return copy;
        }

        internal abstract Nts.Geometry ToNts();

        public string ToWkt() { return ToNts().AsText(); }

        public static Geometry FromWkt(string wkt) { return FromNts(new NetTopologySuite.IO.WKTReader().Read(wkt)); }

        internal static Geometry FromNts(Nts.Geometry g)
        {
            Geometry result;
            if (g is Nts.Point) result = new Point();
            else if (g is Nts.Polygon) result = new Polygon();
            else if (g is Nts.MultiPoint) result = new Multipoint();
            else result = new Polyline();
            var coords = g is Nts.Polygon ? ((Nts.Polygon)g).ExteriorRing.Coordinates : g.Coordinates;
            result.CurrentPart.AddRange(coords.Select(c => new Coordinate(c.X, c.Y)));
            return result;
        }
    }

    public class Point : Geometry
    {
        public Point() { }
        public Point(Coordinate coordinate) { CurrentPart.Add(coordinate); }

        public Coordinate Coordinate
        {
            get { return CurrentPart.Count > 0 ? CurrentPart[0] : null; }
        }

        public override void AddVertex(Coordinate coordinate)
        {
            CurrentPart.Clear();
            base.AddVertex(coordinate);
        }

        public override GeometryType GeometryType { get { return GeometryType.Point; } }
        public override bool IsValid { get { return Coordinate != null; } }

        internal override Nts.Geometry ToNts()
        {
            return IsValid ? Factory.CreatePoint(new Nts.Coordinate(Coordinate.X, Coordinate.Y)) : Factory.CreatePoint();
        }
    }

    public class Polygon : Geometry
    {
        public override GeometryType GeometryType { get { return GeometryType.Polygon; } }

        public override bool IsValid
        {
            get { return Parts[0].Select(c => new { c.X, c.Y }).Distinct().Count() >= 3; }
        }

        public Point LabelPointForPolygon()
        {
            var p = ToNts().InteriorPoint;
            return new Point(new Coordinate(p.X, p.Y));
        }

        internal override Nts.Geometry ToNts()
        {
            return IsValid ? Factory.CreatePolygon(Parts[0].Ring()) : Factory.CreatePolygon();
        }
    }

    public class Polyline : Geometry
    {
        public override GeometryType GeometryType { get { return GeometryType.Polyline; } }
        public override bool IsValid { get { return CurrentPart.Count >= 2; } }
        internal override Nts.Geometry ToNts() { return Factory.CreateLineString(CurrentPart.ToNts(false)); }
    }

    public class Multipoint : Geometry
    {
        public override GeometryType GeometryType { get { return GeometryType.Multipoint; } }
        public override bool IsValid { get { return CurrentPart.Count > 0; } }
        internal override Nts.Geometry ToNts() { return Factory.CreateMultiPointFromCoords(CurrentPart.ToNts(false)); }
    }
}
