using System;
using System.Collections.Generic;

/// <summary>
/// Compares points by their type and names
/// </summary>
public sealed class PointComparer
    : IEqualityComparer<MagnitudePoint>
{
    /// <summary>
    /// Constructor
    /// </summary>
    public PointComparer()
    { }

    /// <summary>
    /// A null on either side gives false, even when both are null. Otherwise points are equal when
    /// they have the same runtime type and the same names.
    /// </summary>
    public bool Equals(MagnitudePoint x, MagnitudePoint y)
    {
        if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            return false;

        return x.GetType() == y.GetType()
            && string.Join(StringResources.Lookup(-53525490), AppContext.GetObjectNames(x)).ToLower()
                == string.Join(StringResources.Lookup(-53525490), AppContext.GetObjectNames(y)).ToLower();
    }

    public int GetHashCode(MagnitudePoint point)
    {
        // Names are joined and lowercased, so names that differ only in case count as the same
        // point.
        return string.Join(StringResources.Lookup(-53525490), AppContext.GetObjectNames(point)).ToLower().GetHashCode();
    }
}
