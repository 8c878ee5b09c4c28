/*
 * Declares the contract for client-side data entities with a generic key. Each entity raises
 * property-change notifications and carries a client modification time, active and locked flags
 * and a sync state. Enums for that sync state and for item colours sit alongside.
 */
namespace PorterTracking.Core
{
  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using System.ComponentModel;

  public interface IDataEntity<TKey> : INotifyPropertyChanged
  {
    TKey Id { get; set; }

    DateTime ModifiedClient { get; set; }

    bool IsActive { get; set; }

    bool IsLocked { get; set; }

    int EntityState { get; set; }

    /// <summary>
    /// Returns a list of the properties which have been changed since we had created the object.
    /// </summary>
    IEnumerable<PropertyInfo> GetChanges(IDataEntity<TKey> original, bool UseIgnoreList = false);

    void SetEntityState(ClientEntityState state);

    ClientEntityState GetEntityState();
  }

  /// <summary>
  /// Values start at 1, so an int of 0 matches no member.
  /// </summary>
  public enum ClientEntityState
  {
    New = 1,
    Modified = 2,
    Removed = 3,
    Synchronized = 4
  }

  public enum ItemColor
  {
    Red = 0,
    Green = 1,
    Amber = 2,
    Default = 3
  }

  public interface IItemSecection<TKey>
  {
    TKey Id { get; }

    string CheckItemName { get; }

    string fkParentId { get; }
  }
}
