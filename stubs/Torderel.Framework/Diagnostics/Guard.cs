// Part of the replacement of the application framework Torderel.Framework: argument and state checks.
using System;

namespace Torderel.Framework.Diagnostics
{
    public static class Guard
    {
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        public static void MemberNotNull(object value, string name)
        {
            if (value == null)
                throw new InvalidOperationException("The member '" + name + "' is not set.");
        }

        public static void OperationIsValid(bool condition)
        {
            if (!condition)
                throw new InvalidOperationException("The operation is not valid in the current state.");
        }
    }
}
