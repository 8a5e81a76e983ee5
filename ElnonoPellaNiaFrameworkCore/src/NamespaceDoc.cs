/*
 * Declares an empty internal class in the framework core namespace.
 */
using System.Runtime.CompilerServices;

namespace Elnono.PellaNia.Framework.Core
{
    class NamespaceDoc {}
}
