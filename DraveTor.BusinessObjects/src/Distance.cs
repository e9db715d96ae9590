/*
 * Exposes GeoDistance to SQLite queries as DISTANCE(a, b, c, d), converting each of the four
 * arguments to double and returning the computed distance.
 */
using System;
using System.Data.SQLite;
using DraveTor.Geometrics;

namespace DraveTor.BusinessObjects
{
    [SQLiteFunction(Name = "DISTANCE", Arguments = 4, FuncType = FunctionType.Scalar)]
    class Distance : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return Geometry.GeoDistance(Convert.ToDouble(args[0]), Convert.ToDouble(args[1]), Convert.ToDouble(args[2]), Convert.ToDouble(args[3]));
        }
    }

}
