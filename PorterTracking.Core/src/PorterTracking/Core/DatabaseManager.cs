//How To Use Database Manager:
//To Save: SaveItems<T, TKey>(IEnumerable<T> items)
//OR: SaveItem<T, TKey>(T item, ItemSaveConfigs configs)
//To Remove: DeleteItems<T, TKey>(IEnumerable<T> items)
//OR: DeleteItem<T, TKey>(TKey id)
//To Get Single: GetItem<T, TKey>(TKey id)
//OR: GetSingleOrDefault<T, TKey>(Func<T, bool> predicate)
//To Get Multiple:
//GetItemsWhere<T, TKey>(Func<T, bool> predicate)
//GetAllItems<T, TKey>()
using System.Linq;
using SQLite;
using System.Collections.Generic;
using System.Threading;

namespace PorterTracking.Core
{
    public class DatabaseManager : SQLiteConnection
    {
        /// <summary>
        /// The connection is opened in SQLite's serialized (FullMutex) mode, and the final true
        /// makes SQLite-net store DateTime values as ticks. That is why the log purge and
        /// UpdateModifiedTime compare and write plain tick numbers.
        /// </summary>
        public DatabaseManager(string path) : base(path, SQLiteOpenFlags.ReadWrite |
            SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, true)
        {
            //Runs any time the database is instatiated. Although its only necessary once, it fixes any issues.
            //Creates Database If it doesn't exist
            CheckDatabaseForUpdate();
            // CreateTables must run after CheckDatabaseForUpdate, because the upgrade drops tables
            // and expects them to be rebuilt here. CreateTable creates a missing table or adds
            // missing columns to an existing one, so it is safe to call on every start.
            CreateTables();
            Reindex();
        }

        //CreateTables can also Insert New Columns
        //Creates Each Database Table In The System - Needs to happen for any new tables added only necessary on updates, server redownload, or first time setup
        public void CreateTables()
        {
            CreateTable<LogContainer>();
            CreateTable<UserSession>();
            CreateTable<PorterStatus>();
            CreateTable<Location>();
            CreateTable<PorterUser>();
            CreateTable<DelayReason>();
            CreateTable<PostponeReason>();
            CreateTable<PorterJob>();
            CreateTable<TaskRejectReason>();
            CreateTable<UserPreferences>();
            CreateTable<PartItem>();
            CreateTable<JobLogField>();
            CreateTable<JobLog_OptionList>();
            CreateTable<JobLoggingTemplateXML>();
            CreateTable<PorterMessage>();
            CreateTable<UserStatus>();
        }

        //Drops Tables - Called When Database Is Being Updated
        public void DropTables()
        {
            DropTable<LogContainer>();
            DropTable<PorterUser>();
            DropTable<UserSession>();
            DropTable<Location>();
            DropTable<PorterStatus>();
            DropTable<DelayReason>();
            DropTable<PorterJob>();
            DropTable<TaskRejectReason>();
            DropTable<UserPreferences>();
            DropTable<PostponeReason>();
            DropTable<PartItem>();
            DropTable<JobLogField>();
            DropTable<JobLog_OptionList>();
            DropTable<JobLoggingTemplateXML>();
            DropTable<PorterMessage>();
            DropTable<UserStatus>();
            Reindex();
        }
        private string LastLocked;
        /// <summary>
        /// A Mutex can be re-entered by the thread that owns it. This lets SaveLog lock again from
        /// inside SaveItems or DeleteItems without blocking itself. Every successful WaitOne needs
        /// a matching ReleaseMutex.
        /// </summary>
        private Mutex mut = new Mutex();
        /// <summary>
        /// Raising this value runs every "DatabaseVersion &lt; n" block where n is greater than the
        /// stored version. Each new step needs its own block with the matching number.
        /// </summary>
        private int DB_VERSION = 10;
        
        //Upgrades the database when a table is added or its names are updated
        public void CheckDatabaseForUpdate()
        {
            try
            {
                // A freshly created database file reports user_version 0, so every version block
                // below runs on first setup.
                long DatabaseVersion = ExecuteScalar<long>("PRAGMA user_version");
                //If Database Needs Updated
                if (DB_VERSION > DatabaseVersion)
                {
                    // VERSION 1
                    if (DatabaseVersion < 1)
                    {
                        try
                        {
                            // On a brand-new file some tables do not exist yet. Any exception from
                            // this first drop is swallowed so the remaining steps still run.
                            DropTables();
                        }
                        catch (System.Exception)
                        {}
                    }
                    
                    // VERSION 2
                    if (DatabaseVersion < 2)
                    {
                        DropTable<PorterJob>();
                    }

                    // VERSION 3
                    if (DatabaseVersion < 3)
                    {
                        DropTable<PorterJob>();
                    }

                    // VERSION 4
                    if (DatabaseVersion < 4)
                    {
                        DropTable<LogContainer>();
                    }

                    // VERSION 5
                    if (DatabaseVersion < 5)
                    {
                        DropTable<PorterJob>();
                    }

                    // VERSION 6
                    if (DatabaseVersion < 6)
                    {
                        DropTable<PorterJob>();
                    }

                    // VERSION 7
                    if (DatabaseVersion < 7)
                    {
                        DropTable<PorterJob>();
                    }

                    // VERSION 8
                    if (DatabaseVersion < 8)
                    {
                        DropTables();
                    }

                    // VERSION 9
                    if (DatabaseVersion < 9)
                    {
                        DropTable<PorterJob>();
                    }

                    // VERSION 10
                    if (DatabaseVersion < 10)
                    {
                        // CreateTable can add columns but cannot change existing ones. So the rows
                        // are copied out before the drop, the table is recreated, and the rows are
                        // saved back. The copy has to finish before DropTable, because GetItems
                        // returns a deferred query; CreateTable first gives a new database the
                        // table to read from.
                        CreateTable<TaskRejectReason>();
                        var reasons = GetItems<TaskRejectReason,int>().ToList();
                        DropTable<TaskRejectReason>();
                        CreateTable<TaskRejectReason>();
                        // SaveItems takes the mutex and runs its own transaction. Rows saved here
                        // go through SaveSimple, since HardReplace defaults to true.
                        SaveItems<TaskRejectReason, int>(reasons);
                    }
                    //DONT CHANGE THIS  
                    CreateCommand(string.Format("PRAGMA user_version = {0};", DB_VERSION)).ExecuteNonQuery();

                }
            }
            catch (System.Exception)
            {
                // If any step fails, the version stamp above is never written. The upgrade is then
                // attempted again the next time the manager is constructed.
                System.Diagnostics.Debugger.Break();
            }
        }

        //Solely For Performance - reindexes database
        public void Reindex()
        {
            try
            {
                // Every step here, including the purge, is wrapped so that a failure never stops
                // the constructor.
                Execute("REINDEX;");
                Execute("VACUUM;");
                //Purge Old Logs Older than a month
                long LogDateTicks;
                System.DateTime LogDate = System.DateTime.Now;
                LogDate = LogDate.AddMonths(-1);
                LogDateTicks = LogDate.Ticks;
                // Rows are purged by tick value. For example, run on 15 March, the cutoff is 15
                // February at the same time; run on 31 March, AddMonths clamps it to the last day
                // of February.
                CreateCommand(string.Format("DELETE FROM Logging WHERE LogDateTicks < {0}", LogDateTicks)).ExecuteNonQuery();
            }
            catch(System.Exception)
            {}
        }
        
        //The only method used for data retrieval. No more retrieval by individual data tables
        //Retrieves All Items
        public IEnumerable<T> GetItems<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>();
        }

        //Retrieves Single Item By Primary Key (Id)
        public T GetItem<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            var keyType = typeof(TKey);

            T item;

            if (keyType == typeof(int))
            {
                item = GetItemIntKey<T, TKey>(id);
            }
                
            else if (keyType == typeof(System.Guid))
            {
                item = GetItemGuidKey<T, TKey>(id);
            }
            else if (keyType == typeof(string))
            {
                item = GetItemStringKey<T, TKey>(id);
            }
            else if (keyType == typeof(double))
            {
                item = GetItemDoubleKey<T, TKey>(id);
            }
            else if (keyType == typeof(long))
            {
                item = GetItemLongKey<T, TKey>(id);
            }
            else if (keyType == typeof(short))
            {
                item = GetItemShortKey<T, TKey>(id);
            }
            else
            {
                // This type of primary key is not currently supported.  
                SaveLog("This type of primary key is not currently supported", LoggingHelper.Type.Info);
                // Only int, Guid, string, double, long and short keys are accepted. Any other key
                // type is logged and then rejected.
                throw new System.NotSupportedException("This type of primary key is not currently supported");
            }
            return item;
        }

        //Retrieves Item By Key - Single Item 'key'
        private T GetItemIntKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            // A generic TKey cannot be cast straight to a concrete type, so it is boxed to object
            // first. The cast throws if TKey is not actually int.
            int val = (int)(object)id;
            // If the Id is not found, it returns default(T)
            string query = string.Format("SELECT * FROM {0} WHERE Id = ?", typeof(T).Name);
            // The key is passed as a bound string parameter. The query yields default(T) when
            // nothing matches, and SingleOrDefault throws if more than one row matches.
            return DeferredQuery<T>(query, val.ToString()).SingleOrDefault();
        }
        private T GetItemGuidKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            System.Guid val = (System.Guid)(object)id;
            string query = string.Format("SELECT * FROM {0} WHERE Id = ?", typeof(T).Name);
            return DeferredQuery<T>(query, val.ToString()).SingleOrDefault();
        }
        private T GetItemStringKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            string val = (string)(object)id;
            string query = string.Format("SELECT * FROM {0} WHERE Id = ?", typeof(T).Name);
            return DeferredQuery<T>(query, val.ToString()).SingleOrDefault();
        }
        private T GetItemDoubleKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            double val = (double)(object)id;
            string query = string.Format("SELECT * FROM {0} WHERE Id = ?", typeof(T).Name);
            return DeferredQuery<T>(query, val.ToString()).SingleOrDefault();
        }
        private T GetItemLongKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            long val = (long)(object)id;
            string query = string.Format("SELECT * FROM {0} WHERE Id = ?", typeof(T).Name);
            return DeferredQuery<T>(query, val.ToString()).SingleOrDefault();
        }
        private T GetItemShortKey<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            short val = (short)(object)id;
            string query = string.Format("SELECT * FROM {0} WHERE Id = ?", typeof(T).Name);
            return DeferredQuery<T>(query, val.ToString()).SingleOrDefault();
        }
        
        //Uses Database Transactions
        //Saves a list of items, ignoring the method for single item saving.
        internal bool SaveItems<T, TKey>(IEnumerable<T> items, bool HardReplace = true)
            where T : IDataEntity<TKey>, new()
        {
            // The wait is retried every second with no upper limit. Each timeout writes an Ignore
            // log naming the method recorded in LastLocked.
            while (!mut.WaitOne(1000))
            {
                SaveLog("Cannot entered the protected area. Last locked by Method: \"" + LastLocked + "()\"", LoggingHelper.Type.Ignore);
            }
            LastLocked = "SaveItems";

            try
            {
                //begin database transaction (schedules atomic changes)
                BeginTransaction();

                //Saves list of items - individually making for complex operations
                items.ToList().ForEach(item => 
                { SaveItem<T, TKey>(item, null, HardReplace); });

                //If the list doesn't have issues, finishes the database tasks
                Commit();
            }
            catch (System.Exception error)
            {
                // Any failing item rolls back the whole batch, and the exception is logged rather
                // than rethrown.
                Rollback();
                SaveLog(error, LoggingHelper.Type.Exception);
                return false;
            }
            finally
            {
                mut.ReleaseMutex();
            }

            return true;
        }

        //Saves a single item and returns its primary key
        //For lists use: SaveItems<T, TKey>(IEnumerable<T> items)
        public TKey SaveItem<T, TKey>(T item, ItemSaveConfigs Configs, bool HardReplace = true)
            where T : IDataEntity<TKey>, new()
        {
            var keyType = typeof(TKey);
            TKey value = default(TKey);

            // The mutex is taken only when Configs asks for it. Callers that pass null must hold
            // the lock already or accept unsynchronized writes.
            if(Configs != null && Configs.ShouldLock)
            {
                LastLocked = "SaveItem";
                while (!mut.WaitOne(1000))
                {
                    SaveLog("Cannot entered the protected area. Last locked by Method: \"" + LastLocked + "()\"", LoggingHelper.Type.Ignore);
                }
            }

            try
            {
                if (HardReplace)
                {
                    value = SaveSimple<T, TKey>(item);
                }

                //Custom saving methods by Primary Key type
                else if (keyType == typeof(int))
                    value = SaveItemIntKey<T, TKey>(item);
            
                else if (keyType == typeof(System.Guid))
                    value = SaveItemGuidKey<T, TKey>(item);

                else if (keyType == typeof(string))
                    value = SaveItemStringKey<T, TKey>(item);

                else if (keyType == typeof(double))
                    value = SaveItemDoubleKey<T, TKey>(item);

                else if (keyType == typeof(long))
                    value = SaveItemLongKey<T, TKey>(item);

                else if (keyType == typeof(short))
                    value = SaveItemShortKey<T, TKey>(item);

                else
                    throw new System.NotSupportedException("This type of primary key is not currently supported");
            }
            catch (System.Exception error)
            {
                // Inside a batch (SaveItems passes no configs) the exception goes on to SaveItems,
                // which rolls the whole batch back. Otherwise it is logged and swallowed, and the
                // caller receives default(TKey), for example 0 for an int key or Guid.Empty for a
                // Guid key.
                if (Configs == null) throw;
                SaveLog(error, LoggingHelper.Type.Exception);
            }
            finally
            {
                if(Configs != null && Configs.ShouldLock)
                    mut.ReleaseMutex();
            }

            return value;
        }

        //Saves items to the database by updating, or inserting when no row was updated
        private TKey SaveSimple<T, TKey>(T item)
            where T : IDataEntity<TKey>, new()
        {
            // ModifiedClient is stamped on every simple save, even when no column value has
            // changed.
            item.ModifiedClient = System.DateTime.Now;

            //UPDATE METHOD returns affected rows. If no row was affected we assume its a new item
            if (0 == Update(item))
            {
                Insert(item);
            }
            
            return item.Id;
        }

        #region ItemSaveMethods
        //Handles a single item of any datatype made into its primary key - specified by key type
        //Saves an individual item to the data table - short key
        private TKey SaveItemShortKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T itemFound = default(T);
            short idVal = (short)(object)item.Id;

            //If the Id Property is unset assume its unsaved therefore it doesn't exist in the database
            if (idVal != 0)
            {
                //Does the table have any items?
                if (Table<T>().Any())
                {
                    //Tries to find an item with the same id
                    itemFound = GetSingleOrDefault<T, TKey>(i => (short)(object)i.Id == idVal);
                }
            }

            //If the item was found
            if (!IsNullOrEmpty(itemFound))
            {
                //Checks for any changes in column properties to avoid unecessary updates
                if (item.GetChanges(itemFound).Any())
                {
                    //Update Datamodel modification data (modified client)
                    item.ModifiedClient = System.DateTime.Now;
                    Update(item);
                }

                return item.Id;
            }
            else
            {
                Insert(item);
                return item.Id;
            }
        }

        //Saves a single item into the data table - double key
        private TKey SaveItemDoubleKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T itemFound = default(T);
            double idVal = (double)(object)item.Id;

            //If the Id Property is unset assume its unsaved therefore it doesn't exist in the database
            if (idVal != 0)
            {
                //Does the table have any items?
                if (Table<T>().Any())
                {
                    //Tries to find an item with the same id
                    itemFound = GetSingleOrDefault<T, TKey>(i => (double)(object)i.Id == idVal);
                }
            }

            //If the item was found
            if (!IsNullOrEmpty(itemFound))
            {
                //Checks for any changes in column properties to avoid unecessary updates
                if (item.GetChanges(itemFound).Any())
                {
                    //Update Datamodel modification data (modified client)
                    item.ModifiedClient = System.DateTime.Now;
                    Update(item);
                }

                return item.Id;
            }
            else
            {
                Insert(item);
                return item.Id;
            }
        }

        //Saves a single item into the data table - string key
        private TKey SaveItemStringKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T itemFound = default(T);
            string idVal = (string)(object)item.Id;

            //If the Id Property is unset assume its unsaved therefore it doesn't exist in the database
            if (!string.IsNullOrEmpty(idVal))
            {
                //Does the table have any items?
                if (Table<T>().Any())
                {
                    //Tries to find an item with the same id
                    itemFound = GetSingleOrDefault<T, TKey>(i => (string)(object)i.Id == idVal);
                }
            }

            //If the item was found
            if (!IsNullOrEmpty(itemFound))
            {
                //Checks for any changes in column properties to avoid unecessary updates
                if (item.GetChanges(itemFound).Any())
                {
                    //Update Datamodel modification data (modified client)
                    item.ModifiedClient = System.DateTime.Now;
                    Update(item);
                }

                return item.Id;
            }
            else
            {
                // A string key cannot be generated, so an unsaved item with a null or empty Id is
                // rejected instead of inserted.
                if (string.IsNullOrEmpty(idVal))
                {
                    throw new System.InvalidOperationException("Id must be assigned before saving entity");
                }

                Insert(item);
                return item.Id;
            }
        }

        //Saves a single item into the data table - Guid key
        private TKey SaveItemGuidKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T itemFound = default(T);
            System.Guid idVal = (System.Guid)(object)item.Id;

            //If the Id Property is unset assume its unsaved therefore it doesn't exist in the database
            if (idVal != System.Guid.Empty)
            {
                //Does the table have any items?
                if (Table<T>().Any())
                {
                    //Tries to find an item with the same id
                    itemFound = GetSingleOrDefault<T, TKey>(i => (System.Guid)(object)i.Id == idVal);
                }
            }

            //If the item was found
            if (!IsNullOrEmpty(itemFound))
            {
                //Checks for any changes in column properties to avoid unecessary updates
                if (item.GetChanges(itemFound).Any())
                {
                    //Update Datamodel modification data (modified client)
                    item.ModifiedClient = System.DateTime.Now;
                    Update(item);
                }

                return item.Id;
            }
            else
            {
                //If there is no Guid assigned to the item and its not found in the database, a new guid key is assigned
                if (idVal == System.Guid.Empty)
                {
                    // A fresh Guid is assigned before Insert, and the caller gets that new key as
                    // the return value.
                    item.Id = (TKey)(object)System.Guid.NewGuid();
                }

                Insert(item);
                return item.Id;
            }
        }

        //Saves a single item into the data table - int key
        private TKey SaveItemIntKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T itemFound = default(T);
            int idVal = (int)(object)item.Id;

            //If the Id Property is unset assume its unsaved therefore it doesn't exist in the database
            if (idVal != 0)
            {
                //Does the table have any items?
                if (Table<T>().Any())
                {
                    //Tries to find an item with the same id
                    itemFound = GetSingleOrDefault<T, TKey>(i => (int)(object)i.Id == idVal);
                }
            }

            //If the item was found
            if (!IsNullOrEmpty(itemFound))
            {
                //Checks for any changes in column properties to avoid unecessary updates
                if (item.GetChanges(itemFound).Any())
                {
                    //Update Datamodel modification data (modified client)
                    item.ModifiedClient = System.DateTime.Now;
                    Update(item);
                }

                return item.Id;
            }
            else
            {
                Insert(item);
                return item.Id;
            }
        }

        //Saves a single item into the data table - long key
        private TKey SaveItemLongKey<T, TKey>(T item) where T : IDataEntity<TKey>, new()
        {
            T itemFound = default(T);
            long idVal = (long)(object)item.Id;

            //If the Id Property is unset assume its unsaved therefore it doesn't exist in the database
            if (idVal != 0)
            {
                //Does the table have any items?
                if (Table<T>().Any())
                {
                    //Tries to find an item with the same id
                    itemFound = GetSingleOrDefault<T, TKey>(i => (long)(object)i.Id == idVal);
                }
            }

            //If the item was found
            if (!IsNullOrEmpty(itemFound))
            {
                //Checks for any changes in column properties to avoid unecessary updates
                if (item.GetChanges(itemFound).Any())
                {
                    //Update Datamodel modification data (modified client)
                    item.ModifiedClient = System.DateTime.Now;
                    Update(item);
                }

                return item.Id;
            }
            else
            {
                Insert(item);
                return item.Id;
            }
        }
        #endregion

        //Uses a database transaction - Deletes an item from the specified datatable
        public bool DeleteItems<T, TKey>(IEnumerable<T> items) where T : IDataEntity<TKey>, new()
        {
            while (!mut.WaitOne(1000))
            {
                SaveLog("Cannot entered the protected area. Last locked by Method: \"" + LastLocked + "()\"", LoggingHelper.Type.Ignore);
            }
            LastLocked = "DeleteItems";

            try
            {
                BeginTransaction();

                //Deletes Each Item By Primary Key
                items.ToList().ForEach(item =>
                {Delete<T>(item.Id); });

                Commit();
            }
            catch (System.Exception error)
            {
                Rollback();
                SaveLog(error, LoggingHelper.Type.Exception);
                return false;
            }
            finally
            {
                mut.ReleaseMutex();
            }

            return true;
        }

        //Deletes a specific row in the table by Primary Key value
        public int DeleteItem<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            return Delete<T>(id);
        }

        //Bulk changes modified date time to specified date (stored as ticks)
        public void UpdateModifiedTime<T, TKey>(System.DateTime TheDate) where T : IDataEntity<TKey>, new()
        {
            // The date is written as a raw tick count to match the tick storage chosen in the
            // constructor. It updates every row in the table.
            var updateQuery = string.Format("UPDATE {0} SET ModifiedClient = {1}", typeof(T).Name, TheDate.Ticks);
            CreateCommand(updateQuery).ExecuteNonQuery();
        }

        //Compares an object to tell if it is 'empty'/ "default" - null, strings '', default values, etc...
        private bool IsNullOrEmpty<T>(T value)
        {
            // Strings count as empty when null or "". Other reference types count as empty only
            // when null, and value types when they equal their default, for example 0 or
            // Guid.Empty.
            if (typeof(T) == typeof(string))
            {
                return string.IsNullOrEmpty(value as string);
            }
            else if (value != null)
            {
                return value.Equals(default(T));
            }
            return true;
        }

        #region Custom GET methods

        //Retrieves single items by
        //Predicate
        public T GetSingleOrDefault<T, TKey>(System.Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().SingleOrDefault(predicate);
        }

        //Retrieves multiple items by
        //predicate
        public IEnumerable<T> GetItemsWhere<T, TKey>(System.Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().Where(predicate);
        }

        //First or default by
        //predicate
        public T GetFirstOrDefault<T, TKey>(System.Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().FirstOrDefault(predicate);
        }
        //no predicate
        public T GetFirstOrDefault<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            return GetAllItems<T, TKey>().FirstOrDefault();
        }

        //Base method returns all of type T
        public IEnumerable<T> GetAllItems<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            // The query is deferred: it runs each time the result is enumerated, so enumerating
            // twice reads the table twice. The table name is the C# type name.
            return CreateCommand("SELECT * FROM " + typeof(T).Name).ExecuteDeferredQuery<T>();
        }

        //Removes items from the Database 
        //by List of IDs specified
        public void DeleteAllItemsWithId<T, Tkey>(System.Collections.Generic.List<Tkey> Ids)
        {
            foreach (var Id in Ids)
            {
                DeleteItemWithId<T, Tkey>(Id);
            }
        }

        //by Type
        public void DeleteAllItemsFromTable<T>()
        {
            CreateCommand("DELETE FROM " + typeof(T).Name).ExecuteNonQuery();
        }

        //By specific Id and type
        public void DeleteItemWithId<T, Tkey>(Tkey Id)
        {
            // The Id is bound as a parameter. The table name comes from the type name, as in
            // GetAllItems.
            CreateCommand("DELETE FROM " + typeof(T).Name + " WHERE Id = ?", Id).ExecuteNonQuery();
        }
        #endregion

        //Save Log - no foreign key - saving speed and performance not relevant
        public void SaveLog(string message, LoggingHelper.Type logType = LoggingHelper.Type.Info)
        {
            var log = LoggingHelper.CreateLog(message, logType);
            // CreateLog may return null, and then nothing is stored.
            if (log == null)    return;

            LogContainer logContainer = new LogContainer();
            logContainer.LogType = (int)log.Type;
            System.DateTime LogDate = System.DateTime.Now;
            // The 12-hour text date is for display only. Ordering and the monthly purge rely on
            // LogDateTicks.
            logContainer.LogDate = LogDate.ToString("MM/dd/yyyy hh:mm tt");
            logContainer.LogDateTicks = LogDate.Ticks;
            logContainer.Container = SerializationHelper.Instance.SerializeObjectJson(log);
            // The log always saves with its own lock. Logging from a thread that already holds the
            // mutex re-enters it, while other threads wait for it.
            SaveItem<LogContainer, System.Guid>(logContainer, new ItemSaveConfigs() { ShouldLock = true });
        }
        //By specific exception - for universal exception saving
        public void SaveLog(System.Exception ex, LoggingHelper.Type logType = LoggingHelper.Type.Exception)
        {
            var log = LoggingHelper.CreateLog(ex, logType);
            if (log == null)    return;
            
            LogContainer logContainer = new LogContainer();
            logContainer.LogType = (int)log.Type;
            System.DateTime LogDate = System.DateTime.Now;
            logContainer.LogDate = LogDate.ToString("MM/dd/yyyy hh:mm tt");
            logContainer.LogDateTicks = LogDate.Ticks;
            logContainer.Container = SerializationHelper.Instance.SerializeObjectJson(log);
            SaveItem<LogContainer, System.Guid>(logContainer, new ItemSaveConfigs() { ShouldLock = true });
        }
    }
}
