/*
 * Keeps one object pool per type in a dictionary. Get lazily creates a pool that builds new T
 * instances. Push returns an object to the pool already held for its type.
 */
using System;
using System.Collections.Generic;

namespace Entitas {

    /// An ObjectCache is a simple key/value store for pools.
    public class ObjectCache {

        readonly Dictionary<Type, object> _objectPools;

        public ObjectCache() {
            _objectPools = new Dictionary<Type, object>();
        }

        public ObjectPool<T> GetObjectPool<T>() where T : new() {
            object pool;
            var key = typeof(T);
            if(!_objectPools.TryGetValue(key, out pool)) {
                pool = new ObjectPool<T>(() => new T());
                _objectPools.Add(key, pool);
            }

            return (ObjectPool<T>)pool;
        }

        public T Get<T>() where T : new() {
            return GetObjectPool<T>().Get();
        }

        public void Push<T>(T obj) {
            // A pool for T must already exist, from Get or registration; otherwise this lookup
            // throws.
            var objectPool = (ObjectPool<T>)_objectPools[typeof(T)];
            objectPool.Push(obj);
        }

        public void RegisterCustomObjectPool<T>(ObjectPool<T> objectPool) {
            // Add throws if T already has a pool, so register before any Get.
            _objectPools.Add(typeof(T), objectPool);
        }

        public void Reset() {
            _objectPools.Clear();
        }
    }
}
