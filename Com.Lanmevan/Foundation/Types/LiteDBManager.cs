/*
 * Stores and queries documents of type T in a LiteDB file that each call opens in shared mode,
 * uses and disposes, so no connection outlives a method. The file comes from DatabaseName, which
 * is worked out again on every call: either the fixed path given to the constructor or, in
 * automated mode, a per-day file under that path. Write methods commit after the change and roll
 * back and rethrow on error; the outer catch logs it, so callers see false, an empty list or
 * default(T) rather than an exception.
 */
using LiteDB;
using System.Linq.Expressions;
using System;
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// LiteDB管理器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class LiteDBManager<T> where T : DataObject
    {
        /// <summary>
        /// 数据库路径
        /// </summary>
        private readonly string m_Path;
        /// <summary>
        /// 是否自动创建库名
        /// </summary>
        private readonly bool m_IsAutomatedDatabaseName;
        /// <summary>
        /// 数据库存储目录
        /// </summary>
        public string DatabasePath
        {
            // Gives the folder that holds the database: empty when no path was given, the path
            // itself in automated mode because it is then a folder, otherwise the directory part
            // of the file path, e.g. "db/app.db" gives "db".
            get
            {
                if (string.IsNullOrEmpty(m_Path))
                {
                    return string.Empty;
                }
                if (m_IsAutomatedDatabaseName)
                {
                    return m_Path;
                }
                else
                {
                    return Path.GetDirectoryName(m_Path);
                }
            }
        }
        /// <summary>
        /// 数据库名
        /// </summary>
        public string DatabaseName
        {
            // In automated mode the name is rebuilt from the current UTC date on every read, so
            // calls on either side of UTC midnight write to and read from different files; each
            // day's file is "sms_" plus the eight-digit year, month and day, ending in ".db".
            get
            {
                // 不使用自动数据库名称
                if (!m_IsAutomatedDatabaseName)
                {
                    // Without automated naming, the constructor path is the full database file
                    // name.
                    return m_Path;
                }

                // 使用自动数据库名称
                return Path.Combine(m_Path, $"sms_{DateTime.UtcNow.ToString("yyyyMMdd")}.db");
            }
        }
        /// <summary>
        /// 日志类
        /// </summary>
        private NLog.ILogger m_Logger = NLog.LogManager.GetCurrentClassLogger();

        #region 构造器
        /// <summary>
        /// Only stores the two values; nothing is opened or checked until a data method runs.
        /// </summary>
        public LiteDBManager(string path, bool isAutomatedDatabaseName)
        {
            m_Path = path;
            m_IsAutomatedDatabaseName = isAutomatedDatabaseName;
        }
        #endregion

        /// <summary>
        /// 新增或更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Upsert(T entity)
        {
            bool flag = false;
            try
            {
                // Shared connection mode, as in every method here, so several connections can use
                // the same file; ReadOnly is false because this call writes.
                LiteDB.ConnectionString connectionString = new LiteDB.ConnectionString()
                {
                    Connection = LiteDB.ConnectionType.Shared,
                    Filename = DatabaseName,
                    ReadOnly = false
                };
                using (LiteDatabase database = new LiteDatabase(connectionString))
                {
                    // GetCollection<T>() is called without a name, so LiteDB derives the
                    // collection from T and every method here reaches the same one.
                    ILiteCollection<T> collection = database.GetCollection<T>();
                    try
                    {
                        collection.Upsert(entity);
                        // Commit and Rollback run here without a BeginTrans before them, unlike
                        // the array overload of Upsert.
                        database.Commit();
                        flag = true;
                    }
                    catch
                    {
                        // Undoes whatever is pending, then rethrows so the outer catch logs the
                        // error and the method returns false.
                        database.Rollback();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }

        /// <summary>
        /// 插入多个
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public bool Insert(IEnumerable<T> entities)
        {
            bool flag = false;
            try
            {
                LiteDB.ConnectionString connectionString = new LiteDB.ConnectionString()
                {
                    Connection = LiteDB.ConnectionType.Shared,
                    Filename = DatabaseName,
                    ReadOnly = false
                };
                using (LiteDatabase database = new LiteDatabase(connectionString))
                {
                    ILiteCollection<T> collection = database.GetCollection<T>();
                    try
                    {
                        // Inserts in batches of 5000 documents; e.g. 12,000 entities go in as
                        // batches of 5000, 5000 and 2000.
                        collection.InsertBulk(entities, 5000);
                        database.Commit();
                        flag = true;
                    }
                    catch
                    {
                        database.Rollback();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }
        #region 更新或插入多个
        /// <summary>
        /// 更新或插入多个
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public bool Upsert(T[] datas)
        {
            bool flag = false;
            try
            {
                LiteDB.ConnectionString connectionString = new LiteDB.ConnectionString()
                {
                    Connection = LiteDB.ConnectionType.Shared,
                    Filename = DatabaseName,
                    ReadOnly = false
                };
                using (LiteDatabase database = new LiteDatabase(connectionString))
                {
                    ILiteCollection<T> collection = database.GetCollection<T>();
                    // The explicit transaction makes the whole array one unit: if any Upsert
                    // fails, the rollback below undoes the ones before it. A null array fails at
                    // the loop and returns false; an empty one commits nothing and returns true.
                    database.BeginTrans();
                    try
                    {
                        foreach (T data in datas)
                        {
                            collection.Upsert(data);
                        }
                        database.Commit();
                        flag = true;
                    }
                    catch
                    {
                        database.Rollback();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }
        #endregion

        #region 通过条件获取
        /// <summary>
        /// 通过条件获取
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public List<T> Get(Expression<Func<T, bool>> predicate)
        {
            List<T> datas = new List<T>();
            try
            {
                // ReadOnly because this call only reads.
                LiteDB.ConnectionString connectionString = new LiteDB.ConnectionString()
                {
                    Connection = LiteDB.ConnectionType.Shared,
                    Filename = DatabaseName,
                    ReadOnly = true
                };
                using (LiteDatabase database = new LiteDatabase(connectionString))
                {
                    var collection = database.GetCollection<T>();
                    // Skip 0 and limit int.MaxValue return every match; on any error the empty
                    // list created above is returned, which looks the same as no match.
                    datas = collection.Find(predicate, 0, int.MaxValue).ToList();
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return datas;
        }
        #endregion

        #region 通过条件获取首个
        /// <summary>
        /// 通过条件获取首个
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public T GetOne(Expression<Func<T, bool>> predicate)
        {
            // Stays default(T) when nothing matches or the read fails.
            T data = default(T);
            try
            {
                LiteDB.ConnectionString connectionString = new LiteDB.ConnectionString()
                {
                    Connection = LiteDB.ConnectionType.Shared,
                    Filename = DatabaseName,
                    ReadOnly = true
                };
                using (LiteDatabase database = new LiteDatabase(connectionString))
                {
                    var collection = database.GetCollection<T>();
                    data = collection.FindOne(predicate);
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return data;
        }
        #endregion

        #region 通过条件删除
        /// <summary>
        /// 通过条件删除
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public bool Delete(Expression<Func<T, bool>> predicate)
        {
            bool flag = false;
            try
            {
                LiteDB.ConnectionString connectionString = new LiteDB.ConnectionString()
                {
                    Connection = LiteDB.ConnectionType.Shared,
                    Filename = DatabaseName,
                    ReadOnly = false
                };
                using (LiteDatabase database = new LiteDatabase(connectionString))
                {
                    ILiteCollection<T> collection = database.GetCollection<T>();
                    try
                    {
                        // The number of deleted documents is not used, so true means the delete
                        // ran, even when nothing matched.
                        collection.DeleteMany(predicate);
                        database.Commit();
                        flag = true;
                    }
                    catch
                    {
                        database.Rollback();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }
        #endregion
    }
}
