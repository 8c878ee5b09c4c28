/*
 * Extends User with client-side tracking state for SQLite storage. ModifiedClient, IsActive,
 * IsLocked and EntityState raise PropertyChanged only when their value really changes. GetChanges
 * uses reflection to compare this object with an earlier copy, and the entity-state methods
 * convert between ClientEntityState and the stored int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace PorterTracking.Core
{
    using SQLite;

    public class PorterUser : User, IDataEntity<long>, INotifyPropertyChanged
    {
        private bool isLocked;

        public string[] IgnoreModifiedClient = new string[] { "ModifiedClient" };

        /// <summary>
        /// New instances start stamped with the local creation time, active, and with entity state
        /// New.
        /// </summary>
        private DateTime modifiedClient = DateTime.Now;
        private bool isActive = true;
        private int entityState = (int)ClientEntityState.New;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Id has no backing field of its own: reading or writing it reads or writes pkUserID,
        /// which is the table's primary key.
        /// </summary>
        [PrimaryKey]
        public long Id
        {
            get { return pkUserID; }
            set { pkUserID = value; }
        }

        public DateTime ModifiedClient
        {
            get { return modifiedClient; }
            set
            {
                if (modifiedClient != value)
                {
                    modifiedClient = value;
                    OnPropertyChanged("ModifiedClient");
                }
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                {
                    isActive = value;
                    OnPropertyChanged("IsActive");
                }
            }
        }

        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        public int EntityState
        {
            get { return entityState; }
            set
            {
                if (entityState != value)
                {
                    entityState = value;
                    OnPropertyChanged("EntityState");
                }
            }
        }

        public virtual void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Lists the properties whose values differ from the given original entity.
        /// ModifiedClient is never reported.
        /// </summary>
        public IEnumerable<PropertyInfo> GetChanges(IDataEntity<long> original, bool UseIgnoreList = false)
        {
            var changes = new List<PropertyInfo>();
            // A null original throws InvalidOperationException before any property is read.
            if (original == null)
                throw new InvalidOperationException("Comparison object is null");

            // Each property of this object's runtime type is also read from original, so original
            // is expected to share that type. Fields such as IgnoreModifiedClient and the
            // PropertyChanged event are not compared.
            foreach (var property in GetType().GetRuntimeProperties().ToArray())
            {
                if (property.Name == "ModifiedClient") continue;

                var originalValue = property.GetValue(original, null);
                var currentValue = property.GetValue(this, null);

                // Primitive values such as bool compare with Equals; for example, IsActive true on
                // original and false here is reported. Nullable and reference types go to the
                // checks below.
                if (property.PropertyType.GetTypeInfo().IsPrimitive)
                {
                    if (!originalValue.Equals(currentValue))
                        changes.Add(property);
                }
                else if (originalValue == null || currentValue == null)
                {
                    // When exactly one side is null this reference comparison is true, so the
                    // property is reported; when both are null it is not.
                    if (originalValue != currentValue)
                        changes.Add(property);
                }
                else if (!originalValue.Equals(currentValue))
                {
                    // Strings and DateTime compare by value here, while reference types without an
                    // Equals override compare by identity.
                    changes.Add(property);
                }
            }

            return changes;
        }

        public void SetEntityState(ClientEntityState state)
        {
            // Going through the EntityState setter means PropertyChanged fires only when the state
            // differs.
            EntityState = (int)state;
        }

        public ClientEntityState GetEntityState()
        {
            return (ClientEntityState)EntityState;
        }
    }
}
