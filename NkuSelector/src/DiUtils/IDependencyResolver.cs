/*
 * Disposable contract that returns a T, with ConstructorArg values that callers may omit.
 */
using System;

namespace NkuSelector.DiUtils
{
    public interface IDependencyResolver : IDisposable
    {
        T GetService<T>(params ConstructorArg[] constructorArgs);
    }
}
