/*
 * Plain data holders for geometry: each class pairs a type string, kept in the base class, with a
 * public Coordinates list whose nesting depth follows the shape. A point has one level, a line or
 * multipoint two, a polygon or multiline three and a multipolygon four, the same depths GeoJSON
 * uses. Constructors store the given lists by reference, without copying or validating them.
 */
using System.Collections.Generic;

namespace ObdaTor.Geometrys
{
	 public class LhGeometry
    {
        /// <summary>
        /// Private with no accessor, so the type string cannot be read from outside this class.
        /// </summary>
        string Type;

        public LhGeometry(string type)
        {
            Type = type;
        }
    }

	public  class LhGeoLine : LhGeometry
    {
        public List<List<double>> Coordinates;

        public LhGeoLine(string type, List<List<double>> coordinates)
            : base(type)
        {
            Coordinates = coordinates;
        }
    }

	public  class LhGeoMultiLine : LhGeometry
    {
        public List<List<List<double>>> Coordinates;
        public LhGeoMultiLine(string type, List<List<List<double>>> coordinates)
            : base(type)
        {
            Coordinates = coordinates;
        }
    }

	public class LhGeoMultiPoint : LhGeometry
    {
        public List<List<double>> Coordinates;

        public LhGeoMultiPoint(string type, List<List<double>> coordinates)
            : base(type)
        {
            Coordinates = coordinates;
        }
    }

	public class LhGeoMultiPolygon : LhGeometry
    {
        public List<List<List<List<double>>>> Coordinates;
        public LhGeoMultiPolygon(string type,
            List<List<List<List<double>>>> coordinates)
            : base(type)
        {
            Coordinates = coordinates;
        }
    }

	public class LhGeoPoint : LhGeometry
    {
        public List<double> Coordinates;
        public LhGeoPoint(string type, List<double> coordinates)
            : base(type)
        {
            Coordinates = coordinates;
        }
    }

	public class LhGeoPolygon : LhGeometry
    {
        public List<List<List<double>>> Coordinates;
        public LhGeoPolygon(string type, List<List<List<double>>> coordinates)
            : base(type)
        {
            Coordinates = coordinates;
        }
    }
}
