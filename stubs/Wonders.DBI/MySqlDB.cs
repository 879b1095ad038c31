// 替身：Wonders.DBI 是外部数据库库，无处可得。此处只有 LogHelper 调用的成员，工作交给 MySqlConnector。
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Wonders.DBI
{
    /// <summary>
    /// 执行结果
    /// </summary>
    public class DBResult
    {
        public bool IsFailed;
    }

    /// <summary>
    /// MySQL 数据库操作
    /// </summary>
    public class MySqlDB
    {
        private string connectionString;

        /// <summary>
        /// 连接串取自环境变量 PETHIS_DB，未设时连本机
        /// </summary>
        public MySqlDB()
        {
            this.connectionString = Environment.GetEnvironmentVariable("PETHIS_DB") ?? "Server=localhost;Database=pethis;User ID=pethis;Password=pethis";
        }

        /// <summary>
        /// 创建参数
        /// </summary>
        public static DbParameter CreateParameter(string name, object value, ParameterDirection direction)
        {
            MySqlParameter parameter = new MySqlParameter(name, value);
            parameter.Direction = direction;
            return parameter;
        }

        /// <summary>
        /// 在一个事务中执行全部语句；出错时回滚并返回 IsFailed
        /// </summary>
        public DBResult DB_ExecuteNonQueryTran(List<KeyValuePair<string, DbParameter[]>> list)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(this.connectionString))
                {
                    connection.Open();
                    // 未提交的事务在释放时回滚
                    using (MySqlTransaction tran = connection.BeginTransaction())
                    {
                        foreach (KeyValuePair<string, DbParameter[]> pair in list)
                        {
                            using (MySqlCommand command = new MySqlCommand(pair.Key, connection, tran))
                            {
                                command.Parameters.AddRange(pair.Value);
                                command.ExecuteNonQuery();
                            }
                        }
                        tran.Commit();
                    }
                }
                return new DBResult();
            }
            catch
            {
                return new DBResult { IsFailed = true };
            }
        }
    }
}
