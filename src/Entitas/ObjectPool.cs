using System;
using System.Collections.Generic;

namespace Entitas {

    /// ObjectPools are used to reduce garbage collection.
    /// If a resetMethod is specified it is called on the object in Push(obj).
    /// Otherwise you need to manually reset your object after calling
    /// Push(obj).
    /// If no object is available it returns a new instance.
    public class ObjectPool<T> {

        readonly Func<T> _factoryMethod;
        readonly Action<T> _resetMethod;
        /// <summary>
        /// The last object pushed is the first handed out.
        /// </summary>
        readonly Stack<T> _objectPool;

        public ObjectPool(Func<T> factoryMethod, Action<T> resetMethod = null) {
            _factoryMethod = factoryMethod;
            _resetMethod = resetMethod;
            _objectPool = new Stack<T>();
        }

        public T Get() {
            // An empty pool falls back to the factory, so Get always returns an object.
            return _objectPool.Count == 0 ? _factoryMethod() : _objectPool.Pop();
        }

        public void Push(T obj) {
            // Reset runs on push, so objects taken from the pool are already reset.
            if(_resetMethod != null) _resetMethod(obj);
            _objectPool.Push(obj);
        }
    }
}
