// Stand-in for the Entitas ECS library: a context's name and the names of its components by index.
namespace Entitas {

    public class ContextInfo {

        public readonly string name;
        public readonly string[] componentNames;

        public ContextInfo(string name, string[] componentNames) {
            this.name = name;
            this.componentNames = componentNames;
        }
    }
}
