using System;

namespace Entitas.CodeGenerator {

    /// The CodeGenerator will use this attribute to find your contexts
    /// and generate typed extension methods for it.
    /// Valid AttributeTargets are [class, struct, interface]. 
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = true)]
    public class ContextAttribute : Attribute {

        public readonly string contextName;

        /// <summary>
        /// Defaults to "Context". AllowMultiple lets one type belong to several contexts.
        /// </summary>
        public ContextAttribute(string contextName = "Context") {
            this.contextName = contextName;
        }
    }
}
