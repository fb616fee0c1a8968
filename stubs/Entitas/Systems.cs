// Stand-in for the Entitas ECS library: system interfaces, Systems and Feature, which run their
// systems in the order added.
using System.Collections.Generic;

namespace Entitas {

    public interface ISystem {
    }

    public interface IInitializeSystem : ISystem {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem {
        void Execute();
    }

    public interface ICleanupSystem : ISystem {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem {
        void TearDown();
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {

        readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public Systems Add(ISystem system) {
            if(system is IInitializeSystem) _initializeSystems.Add((IInitializeSystem)system);
            if(system is IExecuteSystem) _executeSystems.Add((IExecuteSystem)system);
            if(system is ICleanupSystem) _cleanupSystems.Add((ICleanupSystem)system);
            if(system is ITearDownSystem) _tearDownSystems.Add((ITearDownSystem)system);
            return this;
        }

        public void Initialize() {
            foreach(var system in _initializeSystems) system.Initialize();
        }

        public void Execute() {
            foreach(var system in _executeSystems) system.Execute();
        }

        public void Cleanup() {
            foreach(var system in _cleanupSystems) system.Cleanup();
        }

        public void TearDown() {
            foreach(var system in _tearDownSystems) system.TearDown();
        }

        /// Drops what the reactive systems have collected so far, nested Systems included.
        public void ClearReactiveSystems() {
            foreach(var system in _executeSystems) {
                if(system is ReactiveSystem) ((ReactiveSystem)system).Clear();
                else if(system is Systems) ((Systems)system).ClearReactiveSystems();
            }
        }

        /// Reactive systems stop collecting until reactivated; nothing in the game reactivates them.
        public void DeactivateReactiveSystems() {
            foreach(var system in _executeSystems) {
                if(system is ReactiveSystem) ((ReactiveSystem)system).Deactivate();
                else if(system is Systems) ((Systems)system).DeactivateReactiveSystems();
            }
        }
    }

    /// A named Systems. The name only labels the feature.
    public class Feature : Systems {

        public Feature(string name) {
        }
    }
}
