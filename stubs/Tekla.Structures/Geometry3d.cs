// Stand-in for the CAD host's geometry types (Tekla Structures Open API), not the real ones.
namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point() { }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class AABB
    {
        public Point MinPoint = new Point();
        public Point MaxPoint = new Point();
    }
}
