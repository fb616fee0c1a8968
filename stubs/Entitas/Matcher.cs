// Stand-in for the Entitas ECS library: matchers select entities by the component indices they
// have (all of, or any of).
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public interface IMatcher {
        int[] indices { get; }
        bool Matches(Entity entity);
    }

    public class Matcher : IMatcher {

        readonly int[] _allOfIndices;
        readonly int[] _anyOfIndices;

        public int[] indices { get; private set; }

        Matcher(int[] allOfIndices, int[] anyOfIndices) {
            _allOfIndices = allOfIndices;
            _anyOfIndices = anyOfIndices;
            indices = allOfIndices.Concat(anyOfIndices).Distinct().OrderBy(i => i).ToArray();
        }

        public static Matcher AllOf(params int[] indices) {
            return new Matcher(Merge(indices), new int[0]);
        }

        /// <summary>
        /// Merges the indices of matchers that have any number of indices. Entitas instead throws a
        /// MatcherException when a matcher passed here has other than one index.
        /// </summary>
        public static Matcher AllOf(params IMatcher[] matchers) {
            return new Matcher(Merge(matchers.SelectMany(m => m.indices)), new int[0]);
        }

        public static Matcher AnyOf(params IMatcher[] matchers) {
            return new Matcher(new int[0], Merge(matchers.SelectMany(m => m.indices)));
        }

        static int[] Merge(IEnumerable<int> indices) {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        public bool Matches(Entity entity) {
            foreach(var index in _allOfIndices) {
                if(!entity.HasComponent(index)) return false;
            }
            return _anyOfIndices.Length == 0 || _anyOfIndices.Any(entity.HasComponent);
        }

        /// Equal matchers share one group in a context.
        public override bool Equals(object obj) {
            var other = obj as Matcher;
            return other != null && other._allOfIndices.SequenceEqual(_allOfIndices)
                && other._anyOfIndices.SequenceEqual(_anyOfIndices);
        }

        public override int GetHashCode() {
            int hash = _anyOfIndices.Length;
            foreach(var index in _allOfIndices) hash = hash * 31 + index;
            foreach(var index in _anyOfIndices) hash = hash * 17 + index;
            return hash;
        }
    }
}
