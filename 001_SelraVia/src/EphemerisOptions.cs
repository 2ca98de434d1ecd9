/*
 * Holds ephemeris settings: a time range, a body, annotated points and a step that defaults to one
 * hour, matching StepDays of 1/24 day.
 */
using System.Collections.Generic;

public sealed class EphemerisOptions {
  public double StartTime;
  public double EndTime;
  public bool ShowTimeLabels;
  public MagnitudePoint Body;
  public Interval Step = new Interval(1, TimeUnit.Hours);
  public double StepDays = 0.041666666666666664;
  public List<AnnotatedPoint> Points = new System.Collections.Generic.List<AnnotatedPoint>();

  public EphemerisOptions() {
  }
}
