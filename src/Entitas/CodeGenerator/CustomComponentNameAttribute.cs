/*
 * Code-generator attribute that keeps the component names passed as params; without AllowMultiple
 * a type can carry it only once.
 */
using System;

namespace Entitas.CodeGenerator {

    /// Valid AttributeTargets are [class, struct, interface]. 
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class CustomComponentNameAttribute : Attribute {

        public readonly string[] componentNames;

        public CustomComponentNameAttribute(params string[] componentNames) {
            this.componentNames = componentNames;
        }
    }
}
