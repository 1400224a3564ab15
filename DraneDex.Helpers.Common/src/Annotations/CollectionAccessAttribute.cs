/*
 * Marks a constructor, method or property with a CollectionAccessType that is fixed at
 * construction and exposed read-only.
 */
using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
public sealed class CollectionAccessAttribute : System.Attribute {
  public CollectionAccessAttribute(CollectionAccessType collectionAccessType) {
    this.CollectionAccessType = collectionAccessType;
  }

    public CollectionAccessType CollectionAccessType { get; }
}
