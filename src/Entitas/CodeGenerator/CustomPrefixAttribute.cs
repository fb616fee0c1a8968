/*
 * Code-generator attribute holding a single prefix string; it can be applied once per class,
 * struct or interface.
 */
using System;

namespace Entitas.CodeGenerator {

    /// Valid AttributeTargets are [class, struct, interface]. 
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class CustomPrefixAttribute : Attribute {

        public readonly string prefix;

        public CustomPrefixAttribute(string prefix) {
            this.prefix = prefix;
        }
    }
}
