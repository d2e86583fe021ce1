// Engine stand-in: the field or property an expression such as () => MyFakes.X names.
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace VRage
{
    public static partial class MemberHelper
    {
        public static MemberInfo GetMember<T>(Expression<Func<T>> selector) => ((MemberExpression)selector.Body).Member;
    }
}
