/*
 * Reduces a GeoPoint polyline to fewer vertices so that no dropped point lies farther than a given
 * tolerance from the simplified line. SimplifyPolyline starts with one Segment over the whole
 * input, then repeatedly asks FindWorstSegment for the segment with the largest deviation and
 * splits it at its farthest point. Each Segment is a window over the shared input array, and
 * neighbouring segments share their boundary point. Distances are planar, taken directly on
 * longitude and latitude, so accuracy is in those same units.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.Geometrics {
  public class SimplifiedPolyline {
    public static GeoPoint[] SimplifyPolyline(GeoPoint[] InputPoints, float accuracy) {
      if (InputPoints == null) {
        throw new ArgumentNullException("inputPolyline");
      }
      if (InputPoints.Length < 2) {
        throw new ArgumentException("inputPolyline needs must have more than 1 point", "inputPolyline");
      }
      if (accuracy < 0) {
        throw new ArgumentException("accuracy must be >= 0", "accuracy");
      }

      var segments = new List<Segment> { new Segment(InputPoints, 0, InputPoints.Length) };
      int worstSegmentIndex;

      // The loop stops once the worst segment has no interior point or its deviation is within
      // accuracy. Because accuracy is at least 0, a split only happens when the farthest point
      // lies strictly off the chord, so that point is always interior.
      while (segments[worstSegmentIndex = FindWorstSegment(segments)].CanSplit && segments[worstSegmentIndex].FarthestPointDistance > accuracy) {
        var newSegment = segments[worstSegmentIndex].Split();
        segments.Insert(worstSegmentIndex + 1, newSegment);
      }

      // Segments share endpoints, so taking the start of each segment plus the end of the last one
      // yields every kept vertex exactly once, always including the first and last input points.
      var result = new GeoPoint[segments.Count + 1];
      for (var i = 0; i < segments.Count; i++) {
        result[i] = segments[i].StartPoint;
      }
      result[segments.Count] = segments[segments.Count - 1].EndPoint;
      return result;
    }

    private static int FindWorstSegment(List<Segment> Segments) {
      var result = 0;
      var distance = Segments[result].FarthestPointDistance;
      for (var i = 1; i < Segments.Count; i++) {
        if (Segments[i].FarthestPointDistance > distance) {
          result = i;
          distance = Segments[result].FarthestPointDistance;
        }
      }
      return result;
    }

    private class Segment {
      private readonly GeoPoint[] points;
      private readonly int startIndex;
      private int length;
      private int farthestPointIndex;
      public double FarthestPointDistance { get; private set; }

      public GeoPoint StartPoint { get { return points[startIndex]; } }

      public GeoPoint EndPoint { get { return points[startIndex + length - 1]; } }

      public Segment(GeoPoint[] points, int startIndex, int length) {
        this.points = points;
        this.startIndex = startIndex;
        this.length = length;
        FindFarthestPoint();
      }

      /// <summary>
      /// length counts both endpoints, so a split needs at least one point between them.
      /// </summary>
      public bool CanSplit { get { return length > 2; } }

      public Segment Split() {
        if (!CanSplit) {
          throw new InvalidOperationException("Can't split, too few points");
        }
        // The new segment runs from the farthest point to the old end, and this one is cut to end
        // at that point. For example, start 3, length 6 (3..8) and farthest 5 give a new segment
        // 5..8 (length 4) and leave this one as 3..5 (length 3).
        var result = new Segment(points, farthestPointIndex, startIndex + length - farthestPointIndex);
        length = farthestPointIndex - startIndex + 1;
        // Recomputed because the shortened segment has a new end point and fewer interior points.
        FindFarthestPoint();
        return result;
      }

      private void FindFarthestPoint() {
        farthestPointIndex = startIndex;
        FarthestPointDistance = 0;
        var startPoint = StartPoint;
        var endPoint = EndPoint;
        for (var i = startIndex + 1; i <= startIndex + length - 2; i++) {
          var distance = DistanceToLineSegment(startPoint.Longitude, startPoint.Latitude, endPoint.Longitude, endPoint.Latitude, points[i].Longitude, points[i].Latitude);
          if (distance > FarthestPointDistance) {
            farthestPointIndex = i;
            FarthestPointDistance = distance;
          }
        }
      }

      public override string ToString() {
        return string.Format("{0} -> {1}", startIndex, startIndex + length - 1);
      }

      // http://www.codeguru.com/forum/showthread.php?t=311003&p=1051080#post1051080
      // http://en.wikipedia.org/wiki/Distance_from_a_point_to_a_line#Another_vector_formulation
      private static double DistanceToLineSegment(double p1X, double p1Y, double p2X, double p2Y, double p3X, double p3Y) {
        var v1 = p2X - p1X;
        var v2 = p2Y - p1Y;
        var v3 = p3X - p1X;
        var v4 = p3Y - p1Y;

        var c1 = v1 * v1 + v2 * v2;
        if (c1 == 0) {
          return Math.Sqrt(v3 * v3 + v4 * v4);
        }

        var c2 = (v3 * v1 + v4 * v2) / c1;
        if (c2 <= 0) {
          return Math.Sqrt(v3 * v3 + v4 * v4);
        }
        if (c2 >= 1) {
          var vX = p3X - p2X;
          var vY = p3Y - p2Y;
          return Math.Sqrt(vX * vX + vY * vY);
        }

        var dX = v3 - c2 * v1;
        var dY = v4 - c2 * v2;
        return Math.Sqrt(dX * dX + dY * dY);
      }
    }
  }
}
