// Revit stand-in (not Autodesk's code): plain geometry types of the Revit API, computing for real.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ() : this(0, 0, 0) { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static XYZ Zero => new XYZ(0, 0, 0);
        public static XYZ BasisX => new XYZ(1, 0, 0);
        public static XYZ BasisY => new XYZ(0, 1, 0);
        public static XYZ BasisZ => new XYZ(0, 0, 1);
        public double this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public XYZ Add(XYZ o) => new XYZ(X + o.X, Y + o.Y, Z + o.Z);
        public XYZ Subtract(XYZ o) => new XYZ(X - o.X, Y - o.Y, Z - o.Z);
        public XYZ Multiply(double f) => new XYZ(X * f, Y * f, Z * f);
        public XYZ Divide(double f) => new XYZ(X / f, Y / f, Z / f);
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public double DotProduct(XYZ o) => X * o.X + Y * o.Y + Z * o.Z;
        public XYZ CrossProduct(XYZ o) => new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public XYZ Normalize() { var l = GetLength(); return l < 1e-12 ? Zero : Divide(l); }
        public double DistanceTo(XYZ o) => Subtract(o).GetLength();
        public bool IsZeroLength() => GetLength() < 1e-9;
        public bool IsAlmostEqualTo(XYZ o) => IsAlmostEqualTo(o, 1e-9);
        public bool IsAlmostEqualTo(XYZ o, double tolerance) => DistanceTo(o) <= tolerance;
        public double AngleTo(XYZ o)
        {
            var d = DotProduct(o) / (GetLength() * o.GetLength());
            return Math.Acos(Math.Max(-1, Math.Min(1, d)));
        }
        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double f) => a.Multiply(f);
        public static XYZ operator *(double f, XYZ a) => a.Multiply(f);
        public static XYZ operator /(XYZ a, double f) => a.Divide(f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.000000000}, {1:0.000000000}, {2:0.000000000})", X, Y, Z);
    }

    public abstract class GeometryObject
    {
    }

    public abstract class Curve : GeometryObject
    {
        protected XYZ _p0, _p1;
        public bool IsBound { get; protected set; } = true;
        public XYZ GetEndPoint(int index) => index == 0 ? _p0 : _p1;
        public abstract double Length { get; }
        public double ApproximateLength => Length;
        /// <summary>Point at a parameter; normalized runs 0..1 along the curve.</summary>
        public abstract XYZ Evaluate(double parameter, bool normalized);
        public abstract Curve CreateTransformed(Transform transform);
        public abstract Curve CreateReversed();
        public Curve Clone() => CreateTransformed(Transform.Identity);
        public virtual IList<XYZ> Tessellate() => new List<XYZ> { _p0, _p1 };
        /// <summary>
        /// Revit's Curve.Project returns an IntersectionResult. This one returns the point itself,
        /// clamped to the curve's ends.
        /// </summary>
        public XYZ Project(XYZ point) => Evaluate(Math.Max(0, Math.Min(1, ProjectParameter(point))), true);
        /// <summary>
        /// Curves that don't override this, Arc among them, map every point to parameter 0. So
        /// Project and Distance use the start point, where Revit finds the nearest point on the
        /// arc.
        /// </summary>
        protected virtual double ProjectParameter(XYZ point) => 0;
        public double Distance(XYZ point) => Project(point).DistanceTo(point);
        public Reference Reference { get; set; }
    }

    public class Line : Curve
    {
        private Line(XYZ p0, XYZ p1, bool bound) { _p0 = p0; _p1 = p1; IsBound = bound; }
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            // Only ends within 1e-9 of each other are rejected here. Revit rejects any line
            // shorter than its short curve tolerance, so some lines this stub accepts fail in
            // Revit.
            if (endpoint1.IsAlmostEqualTo(endpoint2)) throw new Exceptions.ArgumentsInconsistentException("Curve length is too small.");
            return new Line(endpoint1, endpoint2, true);
        }
        public XYZ Origin => _p0;
        public XYZ Direction => (_p1 - _p0).Normalize();
        public override double Length => IsBound ? _p0.DistanceTo(_p1) : double.PositiveInfinity;
        public override XYZ Evaluate(double parameter, bool normalized) =>
            _p0 + (normalized ? (_p1 - _p0) * parameter : Direction * parameter);
        public override Curve CreateTransformed(Transform t) => new Line(t.OfPoint(_p0), t.OfPoint(_p1), IsBound);
        public override Curve CreateReversed() => new Line(_p1, _p0, IsBound);
        protected override double ProjectParameter(XYZ point)
        {
            var d = _p1 - _p0;
            var t = (point - _p0).DotProduct(d) / d.DotProduct(d);
            return IsBound ? t : t;
        }
    }

    public class Arc : Curve
    {
        private Arc(XYZ center, double radius, XYZ xAxis, XYZ yAxis, double start, double end)
        {
            Center = center; Radius = radius; XDirection = xAxis; YDirection = yAxis; _start = start; _end = end;
            _p0 = Evaluate(0, true); _p1 = Evaluate(1, true);
        }
        private readonly double _start, _end;
        public XYZ Center { get; }
        public double Radius { get; }
        public XYZ XDirection { get; }
        public XYZ YDirection { get; }
        public XYZ Normal => XDirection.CrossProduct(YDirection);
        /// <summary>The arc through three points: its ends and a point on it.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            var a = end0; var b = end1; var c = pointOnArc;
            var ab = b - a; var ac = c - a;
            // Collinear points give a zero n, so the center becomes NaN here with no exception.
            // Revit throws for such points.
            var n = ab.CrossProduct(ac);
            var center = a + (n.CrossProduct(ab) * ac.DotProduct(ac) + ac.CrossProduct(n) * ab.DotProduct(ab)) / (2 * n.DotProduct(n));
            var x = (a - center).Normalize();
            var y = n.Normalize().CrossProduct(x);
            var r = (a - center).GetLength();
            double Angle(XYZ p) { var v = p - center; var t = Math.Atan2(v.DotProduct(y), v.DotProduct(x)); return t < 0 ? t + 2 * Math.PI : t; }
            var endAngle = Angle(b);
            if (Angle(c) > endAngle) { y = y.Negate(); endAngle = Angle(b); }
            return new Arc(center, r, x, y, 0, endAngle);
        }
        /// <summary>
        /// This stub checks nothing. Revit throws for a radius that is not positive, an end angle
        /// not above the start angle, or axes that aren't orthogonal.
        /// </summary>
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) =>
            new Arc(center, radius, xAxis.Normalize(), yAxis.Normalize(), startAngle, endAngle);
        public override double Length => Radius * (_end - _start);
        public override XYZ Evaluate(double parameter, bool normalized)
        {
            var t = normalized ? _start + (_end - _start) * parameter : parameter;
            return Center + XDirection * (Radius * Math.Cos(t)) + YDirection * (Radius * Math.Sin(t));
        }
        public override Curve CreateTransformed(Transform t) =>
            new Arc(t.OfPoint(Center), Radius, t.OfVector(XDirection), t.OfVector(YDirection), _start, _end);
        public override Curve CreateReversed() => Create(_p1, _p0, Evaluate(0.5, true));
        /// <summary>
        /// This stub always gives 33 evenly spaced points. Revit chooses the number of points from
        /// its tessellation tolerance.
        /// </summary>
        public override IList<XYZ> Tessellate() => Enumerable.Range(0, 33).Select(i => Evaluate(i / 32.0, true)).ToList();
    }

    public class Plane : GeometryObject
    {
        private Plane(XYZ normal, XYZ origin, XYZ xVec)
        {
            Normal = normal.Normalize(); Origin = origin; XVec = xVec.Normalize(); YVec = Normal.CrossProduct(XVec);
        }
        public XYZ Normal { get; }
        public XYZ Origin { get; }
        public XYZ XVec { get; }
        public XYZ YVec { get; }
        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            var n = normal.Normalize();
            var x = Math.Abs(n.Z) < 0.9 ? XYZ.BasisZ.CrossProduct(n) : XYZ.BasisX.CrossProduct(n).CrossProduct(n).Negate();
            return new Plane(n, origin, x);
        }
        /// <summary>
        /// This stub returns the projected point. Revit's Plane.Project gives UV coordinates and a
        /// distance through out parameters instead.
        /// </summary>
        public XYZ Project(XYZ point) => point - Normal * (point - Origin).DotProduct(Normal);
    }

    public class Transform
    {
        public Transform(Transform source)
        {
            Origin = source.Origin; BasisX = source.BasisX; BasisY = source.BasisY; BasisZ = source.BasisZ;
        }
        private Transform() { }
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ BasisX { get; set; } = XYZ.BasisX;
        public XYZ BasisY { get; set; } = XYZ.BasisY;
        public XYZ BasisZ { get; set; } = XYZ.BasisZ;
        public static Transform Identity => new Transform();
        public bool IsIdentity => Origin.IsZeroLength() && BasisX.IsAlmostEqualTo(XYZ.BasisX) && BasisY.IsAlmostEqualTo(XYZ.BasisY) && BasisZ.IsAlmostEqualTo(XYZ.BasisZ);
        public static Transform CreateTranslation(XYZ vector) => new Transform { Origin = vector };
        public static Transform CreateRotation(XYZ axis, double angle) => CreateRotationAtPoint(axis, angle, XYZ.Zero);
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            var k = axis.Normalize();
            XYZ Rot(XYZ v) => v * Math.Cos(angle) + k.CrossProduct(v) * Math.Sin(angle) + k * (k.DotProduct(v) * (1 - Math.Cos(angle)));
            var t = new Transform { BasisX = Rot(XYZ.BasisX), BasisY = Rot(XYZ.BasisY), BasisZ = Rot(XYZ.BasisZ) };
            t.Origin = origin - t.OfVector(origin);
            return t;
        }
        public XYZ OfVector(XYZ v) => BasisX * v.X + BasisY * v.Y + BasisZ * v.Z;
        public XYZ OfPoint(XYZ p) => Origin + OfVector(p);
        public Transform Multiply(Transform right) => new Transform
        {
            Origin = OfPoint(right.Origin), BasisX = OfVector(right.BasisX), BasisY = OfVector(right.BasisY), BasisZ = OfVector(right.BasisZ)
        };
        public static Transform operator *(Transform a, Transform b) => a.Multiply(b);
        public Transform Inverse
        {
            get
            {
                // The basis is orthonormal here, so the inverse is the transposed basis.
                var ix = new XYZ(BasisX.X, BasisY.X, BasisZ.X);
                var iy = new XYZ(BasisX.Y, BasisY.Y, BasisZ.Y);
                var iz = new XYZ(BasisX.Z, BasisY.Z, BasisZ.Z);
                var t = new Transform { BasisX = ix, BasisY = iy, BasisZ = iz };
                t.Origin = t.OfVector(Origin).Negate();
                return t;
            }
        }
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
        public Transform Transform { get; set; } = Transform.Identity;
        public bool Enabled { get; set; } = true;
        public override string ToString() => $"{Min} - {Max}";
    }
}

namespace Autodesk.Revit.Exceptions
{
    /// <summary>The base of Revit's own exceptions, which do not derive from the System exceptions of the same names.</summary>
    public class ApplicationException : System.ApplicationException
    {
        public ApplicationException(string message) : base(message) { }
    }

    public class ArgumentException : ApplicationException
    {
        public ArgumentException(string message) : base(message) { }
    }

    public class ArgumentsInconsistentException : ArgumentException
    {
        public ArgumentsInconsistentException(string message) : base(message) { }
    }

    public class InvalidOperationException : ApplicationException
    {
        public InvalidOperationException(string message) : base(message) { }
    }

    public class OperationCanceledException : ApplicationException
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}
