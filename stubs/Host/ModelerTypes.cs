// Stand-in for the OblaLio CAD host: modeler-side types (design edges, segments, edge points, block meshing, render vectors). Not the real host.
namespace OblaLio.ModelerAPI
{
    /// <summary>
    /// The modeler key of an edge (stable across the session).
    /// </summary>
    public class ModelerKey
    {
        public ModelerKey(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    /// <summary>
    /// The modeler's edge: its length and key.
    /// </summary>
    public class ModelerEdge
    {
        public ModelerEdge(OblaLio.Geometry.Point startPoint, OblaLio.Geometry.Point endPoint, ModelerKey key)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Key = key;
        }

        public OblaLio.Geometry.Point StartPoint { get; private set; }

        public OblaLio.Geometry.Point EndPoint { get; private set; }

        public double Length
        {
            get { return StartPoint.DistanceTo(EndPoint); }
        }

        public ModelerKey Key { get; private set; }
    }

    public interface IDesignEdge
    {
        ModelerEdge ModelerEdge { get; }
    }
}

namespace OblaLio.Geometry
{
    using System;

    /// <summary>
    /// A point in model space; equal when the coordinates are equal.
    /// </summary>
    public struct Point : IEquatable<Point>
    {
        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public double DistanceTo(Point other)
        {
            double dx = other.X - X;
            double dy = other.Y - Y;
            double dz = other.Z - Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public bool Equals(Point other)
        {
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        public override bool Equals(object obj)
        {
            return obj is Point && Equals((Point)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }

    /// <summary>
    /// A curve segment (of a beam).
    /// </summary>
    public interface ISegment : OblaLio.IEvaluation
    {
    }
}

namespace AnsysModelingInterfaces.QueryAPI.QueryTypes
{
    /// <summary>
    /// A point on edges (a vertex of the document).
    /// </summary>
    public interface IEdgePoint : OblaLio.IEvaluation
    {
    }
}

namespace DxWrapper
{
    /// <summary>
    /// A render-side 3D vector.
    /// </summary>
    public struct Vector3
    {
        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }
}

namespace OblaLio.AnsysInterfaces.MeshModeler
{
    /// <summary>
    /// The mesh of a hexa blocking.
    /// </summary>
    public interface IAnsysBlockMesh
    {
        bool IsEmpty { get; }

        OblaLio.AnsysMeshState MeshState { get; }
    }

    public class AnsysBlockMesh : IAnsysBlockMesh
    {
        public int ElementCount { get; set; }

        public bool IsEmpty
        {
            get { return ElementCount <= 0; }
        }

        public OblaLio.AnsysMeshState MeshState { get; set; }
    }
}

namespace OblaLio.BlockModeler
{
    using OblaLio.AnsysInterfaces.MeshModeler;

    public interface IHexaBlocking
    {
        IAnsysBlockMesh GetBlockMesh();
    }

    /// <summary>
    /// A blocking attached to a body.
    /// </summary>
    public interface IBlocking
    {
        IHexaBlocking GetHexaBlocking();
    }

    public class HexaBlocking : IBlocking, IHexaBlocking
    {
        public IAnsysBlockMesh BlockMesh { get; set; }

        public IHexaBlocking GetHexaBlocking()
        {
            return this;
        }

        public IAnsysBlockMesh GetBlockMesh()
        {
            return BlockMesh;
        }
    }

    /// <summary>
    /// Blockings by body; the stand-in's bodies have none.
    /// </summary>
    public static class Blocking
    {
        public static IBlocking GetBlocking(INominalBody body)
        {
            return null;
        }
    }
}
