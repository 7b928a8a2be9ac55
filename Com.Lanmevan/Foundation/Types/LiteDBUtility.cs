/*
 * Wraps common LiteDB collection operations as static helpers that work on a database the caller
 * opens, usually with Open, and must dispose. Every helper resolves the collection from T with
 * GetCollection<T>(), catches and logs any exception, and returns a fallback instead: false, zero,
 * an empty list or default. Write helpers commit after the change and, on failure, roll back and
 * rethrow into that logging catch; the single-entity Upsert, Update, Insert and Delete commit
 * without an explicit BeginTrans, while the Upsert overload for many entities opens one.
 */
using LiteDB;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// LiteDB utility
    /// </summary>
    public static class LiteDBUtility
    {
        /// <summary>
        /// Shared by all helpers; every caught exception is written here at Error level.
        /// </summary>
        private static readonly Logger m_Logger = NLog.LogManager.GetLogger(typeof(LiteDBUtility).FullName);
        #region 打开数据库
        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <param name="databaseFilename"></param>
        /// <returns></returns>
        public static LiteDB.ILiteDatabase Open(string databaseFilename)
        {
            // Shared connection mode with ReadOnly left at its default, so the returned database
            // can be written to; the caller owns it and should dispose it, since no helper here
            // does.
            LiteDB.ConnectionString connectionString = new LiteDB.ConnectionString()
            {
                Connection = LiteDB.ConnectionType.Shared,
                Filename = databaseFilename
            };
            return new LiteDatabase(connectionString);
        }
        #endregion

        #region 确保索引
        /// <summary>
        /// 确保索引
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="K"></typeparam>
        /// <param name="database"></param>
        /// <param name="keySelector"></param>
        /// <param name="unique"></param>
        /// <returns></returns>
        public static bool EnsureIndex<T, K>(LiteDB.ILiteDatabase database, Expression<Func<T, K>> keySelector, bool unique = false)
        {
            bool flag = false;
            try
            {
                // GetCollection<T>() without a name lets LiteDB derive the collection from T, the
                // same one each helper here reaches for that type.
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                // LiteDB returns true when it creates the index and false when one on that
                // expression already exists; a failure also gives false, so false alone does not
                // tell these apart.
                flag = collection.EnsureIndex(keySelector, unique);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }
        #endregion

        #region 分页条件筛选
        /// <summary>
        /// 条件筛选
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="predicate"></param>
        /// <param name="skip"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static List<T> Where<T>(LiteDB.ILiteDatabase database, Expression<Func<T, bool>> predicate, int skip = 0, int limit = int.MaxValue)
        {
            List<T> datas = new List<T>();
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                // skip and limit pass straight to Find; e.g. skip 20 with limit 10 gives matches
                // 21 to 30, the third page of ten. Errors give the empty list created above.
                datas = collection.Find(predicate, skip, limit).ToList();
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return datas;
        }
        #endregion

        #region 寻找首个数据
        /// <summary>
        /// 寻找首个数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static T FindOne<T>(LiteDB.ILiteDatabase database, Expression<Func<T, bool>> predicate)
        {
            T data = default(T);
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                // default(T) comes back both when nothing matches and when the query fails.
                data = collection.FindOne(predicate);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return data;
        }
        #endregion

        #region 获取单个数据(支持排序)
        /// <summary>
        /// 获取单个数据(支持排序)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="K"></typeparam>
        /// <param name="database"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDescending"></param>
        /// <returns></returns>
        public static T FirstOrDefault<T, K>(LiteDB.ILiteDatabase database, Expression<Func<T, K>> orderBy, bool isDescending = false)
        {
            T data = default(T);
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                // No filter is applied: the whole collection is ordered by the key and the first
                // item taken, so isDescending true gives the item with the largest key and false
                // the smallest; an empty collection gives default(T).
                if (isDescending)
                {
                    data = collection.Query().OrderByDescending(orderBy).FirstOrDefault();
                }
                else
                {
                    data = collection.Query().OrderBy(orderBy).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return data;
        }
        #endregion

        #region 数量统计
        /// <summary>
        /// 数量统计
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static long Count<T>(LiteDB.ILiteDatabase database, Expression<Func<T, bool>> predicate)
        {
            long count = 0;
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                // Counts only documents that match the predicate; a failure returns 0, the same as
                // no matches.
                count = collection.LongCount(predicate);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return count;
        }
        #endregion

        #region 判断是否存在



        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool Any<T>(LiteDB.ILiteDatabase database, Expression<Func<T, bool>> predicate)
        {
            bool flag = false;
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                // A failure reports false, the same as no match.
                flag = collection.Exists(predicate);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }

        /// <summary>
        /// 寻找最大值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="K"></typeparam>
        /// <param name="database"></param>
        /// <param name="keySelector"></param>
        /// <returns></returns>
        public static K Max<T, K>(LiteDB.ILiteDatabase database, Expression<Func<T, K>> keySelector)
        {
            // On failure this default(K) is returned, e.g. 0 for an int key, which cannot be told
            // apart from a real maximum of 0.
            K result = default(K);
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                result = collection.Max(keySelector);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// 寻找最小值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="K"></typeparam>
        /// <param name="database"></param>
        /// <param name="keySelector"></param>
        /// <returns></returns>
        public static K Min<T, K>(LiteDB.ILiteDatabase database, Expression<Func<T, K>> keySelector)
        {
            // As with Max, a failure returns default(K), which for a numeric key looks like a real
            // minimum of zero.
            K result = default(K);
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                result = collection.Min(keySelector);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return result;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static bool Update<T>(LiteDB.ILiteDatabase database, IEnumerable<T> entities)
        {
            bool flag = false;
            try
            {
                // Commit and Rollback below act on the caller's database itself, not on a
                // transaction started in this method.
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                try
                {
                    // Update yields how many documents it changed, but that count is dropped: true
                    // means no exception, even if no entity matched an existing document.
                    collection.Update(entities);
                    database.Commit();
                    flag = true;
                }
                catch
                {
                    // Rolls back pending work, then rethrows so the outer catch logs it and false
                    // is returned.
                    database.Rollback();
                    throw;
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }
        #endregion

        #region 插入
        /// <summary>
        /// 插入
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static bool Insert<T>(LiteDB.ILiteDatabase database, IEnumerable<T> entities)
        {
            bool flag = false;
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                try
                {
                    // Documents are inserted in batches of 5000, so 12,000 entities become batches
                    // of 5000, 5000 and 2000.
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
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }
        #endregion

        #region 新增或更新
        /// <summary>
        /// 新增或更新
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static bool Upsert<T>(LiteDB.ILiteDatabase database, T entity)
        {
            bool flag = false;
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                try
                {
                    // Inserts the entity if its id is new and replaces the stored one otherwise;
                    // the commit follows with no BeginTrans before it.
                    collection.Upsert(entity);
                    database.Commit();
                    flag = true;
                }
                catch
                {
                    // Rolls back and rethrows; the outer catch logs and returns false.
                    database.Rollback();
                    throw;
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }

        /// <summary>
        /// 新增或更新
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static bool Upsert<T>(LiteDB.ILiteDatabase database, IEnumerable<T> entities)
        {
            bool flag = false;
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                // One explicit transaction covers the whole loop, so if any Upsert throws, the
                // rollback undoes the earlier ones too; an empty sequence commits nothing and
                // returns true, while a null one throws in the loop and returns false.
                database.BeginTrans();
                try
                {
                    foreach (T entity in entities)
                    {
                        collection.Upsert(entity);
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
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return flag;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="database"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool Delete<T>(LiteDB.ILiteDatabase database, Expression<Func<T, bool>> predicate)
        {
            bool flag = false;
            try
            {
                LiteDB.ILiteCollection<T> collection = database.GetCollection<T>();
                try
                {
                    // The deleted count is dropped, so true only means the delete ran, including
                    // when no document matched.
                    collection.DeleteMany(predicate);
                    database.Commit();
                    flag = true;
                }
                catch
                {
                    // The pending delete is undone before the error is rethrown and logged.
                    database.Rollback();
                    throw;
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
