/*
 * Endpoints are typed as ValueType, so readers must cast each boxed value back.
 */
using System;

namespace Alamo.CLI
{
    public struct LineSegment
    {
        public ValueType Begin;
        public ValueType End;
    }
}
