/*
 * Reduces a PointF polyline to fewer vertices so that every dropped point stays within accuracy of
 * the simplified line, measured in the points' own X/Y units. It uses the same scheme as the
 * GeoPoint variant: one segment over the whole input is split repeatedly at the farthest point of
 * whichever segment currently deviates most. The split stops when that worst deviation is small
 * enough.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DraveTor.Geometrics {
  public class SimplifiedPolylineF {
    public static PointF[] SimplifyPolyline(PointF[] InputPoints, float accuracy) {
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

      while (segments[worstSegmentIndex = FindWorstSegment(segments)].CanSplit && segments[worstSegmentIndex].FarthestPointDistance > accuracy) {
        var newSegment = segments[worstSegmentIndex].Split();
        // Inserting right after the split segment keeps the list in input order. For example, a
        // segment over 0..4 split at 2 becomes 0..2 followed by 2..4.
        segments.Insert(worstSegmentIndex + 1, newSegment);
      }

      var result = new PointF[segments.Count + 1];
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
        // Only a strictly larger distance replaces the current pick, so ties go to the earliest
        // segment.
        if (Segments[i].FarthestPointDistance > distance) {
          result = i;
          distance = Segments[result].FarthestPointDistance;
        }
      }
      return result;
    }

    private class Segment {
      private readonly PointF[] points;
      private readonly int startIndex;
      private int length;
      private int farthestPointIndex;
      public double FarthestPointDistance { get; private set; }

      public PointF StartPoint { get { return points[startIndex]; } }

      public PointF EndPoint { get { return points[startIndex + length - 1]; } }

      public Segment(PointF[] points, int startIndex, int length) {
        this.points = points;
        this.startIndex = startIndex;
        this.length = length;
        FindFarthestPoint();
      }

      public bool CanSplit { get { return length > 2; } }

      public Segment Split() {
        if (!CanSplit) {
          throw new InvalidOperationException("Can't split, too few points");
        }
        var result = new Segment(points, farthestPointIndex, startIndex + length - farthestPointIndex);
        length = farthestPointIndex - startIndex + 1;
        FindFarthestPoint();
        return result;
      }

      private void FindFarthestPoint() {
        farthestPointIndex = startIndex;
        FarthestPointDistance = 0;
        var startPoint = StartPoint;
        var endPoint = EndPoint;
        // Only the interior points are measured, from startIndex+1 to one before the end. With no
        // interior point, the index stays at the start and the distance stays 0.
        for (var i = startIndex + 1; i <= startIndex + length - 2; i++) {
          var distance = DistanceToLineSegment(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, points[i].X, points[i].Y);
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
        // When both endpoints coincide there is no direction to project on, so the distance to
        // that single point is returned.
        if (c1 == 0) {
          return Math.Sqrt(v3 * v3 + v4 * v4);
        }

        // c2 is where p3 projects along p1→p2, as a fraction of its length. Example: p1 (0,0), p2
        // (4,0), p3 (2,3) gives c1 16 and c2 8/16 = 0.5, so dX = 2-2 = 0 and dY = 3, distance 3.
        // With p3 (6,1), c2 is 1.5, so the distance to p2 is sqrt(5).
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
