/*
 * Base for entities stored with SQLite and tracked on the client. It holds the key, a client
 * modification time, active and locked flags and a client entity state, and raises PropertyChanged
 * when any of these changes. GetChanges compares this instance with an earlier copy by reflection.
 * SetEntityState and GetEntityState convert the stored integer state to and from
 * ClientEntityState.
 */
namespace PorterTracking.Core
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Serialization;
    using Newtonsoft.Json;
    using SQLite;

    /// <summary>
    /// Base of the stored entities. Subclasses override Id as [Ignore] and write base.Id; the key is
    /// kept in one field and stored through StoredId, the table's "Id" column.
    /// </summary>
    public abstract class EntityBase<TKey> : IDataEntity<TKey>
    {
        private TKey id;
        /// <summary>
        /// Set from local time when the object is constructed, so a new entity starts stamped with
        /// its creation moment.
        /// </summary>
        private DateTime modifiedClient = DateTime.Now;
        private bool isActive = true;
        private bool isLocked;
        /// <summary>
        /// Kept as an int so it maps to a plain column; a new entity starts in the New state.
        /// </summary>
        private int entityState = (int)ClientEntityState.New;

        public event PropertyChangedEventHandler PropertyChanged;

        [Ignore]
        public virtual TKey Id
        {
            get { return id; }
            set { id = value; }
        }

        [PrimaryKey, Column("Id"), XmlIgnore, JsonIgnore]
        public TKey StoredId
        {
            // Reads through the virtual Id, so a subclass override of Id is what gets stored in
            // the key column.
            get { return Id; }
            set { Id = value; }
        }

        [XmlIgnore]
        public DateTime ModifiedClient
        {
            get { return modifiedClient; }
            set
            {
                // The event is raised only on a real change; assigning the same value raises
                // nothing.
                if (modifiedClient != value)
                {
                    modifiedClient = value;
                    OnPropertyChanged("ModifiedClient");
                }
            }
        }

        [XmlIgnore]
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

        [XmlIgnore]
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

        [XmlIgnore]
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
        /// Lists the properties whose values differ from the given original entity. ModifiedClient is
        /// never reported; with UseIgnoreList the names in DataConfig.IgnoreModifiedClient are skipped.
        /// </summary>
        public IEnumerable<PropertyInfo> GetChanges(IDataEntity<TKey> original, bool UseIgnoreList = false)
        {
            if (original == null)
                throw new InvalidOperationException("Comparison object is null");

            // With UseIgnoreList, the configured list replaces the default, so ModifiedClient is
            // skipped only if that list names it.
            var ignored = UseIgnoreList ? DataConfig.IgnoreModifiedClient : new[] { "ModifiedClient" };
            // Indexers are skipped because GetValue with no index arguments would fail on them.
            // Values are compared with object.Equals on boxed values, so value types compare by
            // value. original must expose every property of this runtime type, or GetValue throws.
            // ToList runs the comparison now rather than when the result is enumerated.
            return GetType().GetRuntimeProperties()
                .Where(p => p.GetIndexParameters().Length == 0 && !ignored.Contains(p.Name))
                .Where(p => !Equals(p.GetValue(original, null), p.GetValue(this, null)))
                .ToList();
        }

        public void SetEntityState(ClientEntityState state)
        {
            EntityState = (int)state;
        }

        public ClientEntityState GetEntityState()
        {
            return (ClientEntityState)EntityState;
        }
    }
}
