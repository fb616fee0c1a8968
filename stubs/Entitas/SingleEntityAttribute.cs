// Stand-in for the Entitas code generator: marks a component that at most one entity of its
// context holds, so the context gets direct members for it.
using System;

namespace Entitas.CodeGenerator {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class SingleEntityAttribute : Attribute {
    }
}
