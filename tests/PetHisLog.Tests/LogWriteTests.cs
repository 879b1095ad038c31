/*
 * Saves two changes through LogHelper to the MySQL database named by PETHIS_DB, or the local
 * default, and reads them back by object id. A fresh GUID id keeps rows from earlier runs out of
 * the result, and the exact two-row assertion also shows that a LogHelper with no entries is
 * expected to write nothing.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using PetHisBase.EntityClass;
using PetHisLog;
using Xunit;

namespace PetHisLog.Tests
{
    /// <summary>
    /// 保存日志（需要 db/setup.sh 建好的数据库）
    /// </summary>
    [Collection("GlobalClass")]
    public class LogWriteTests
    {
        [Fact]
        public void SavesEveryRecordedEntryAndNothingWhenEmpty()
        {
            GlobalClass.LoginID = "7";
            GlobalClass.LoginName = "张医生";
            // A new id for each run, so ReadRows sees only this run's rows.
            string op_objid = Guid.NewGuid().ToString();
            LogHelper logHelper = new LogHelper(EnmuLogType.修改, "会员", op_objid, "Save", EnumLogModule.会员管理);
            logHelper.LogWriteEntity("姓名", true, "SetName", "旺财", "来福");
            logHelper.LogWriteEntity("电话", true, "SetPhone", "123", "456");

            logHelper.LogWrite();
            // Same object id but no recorded entries, so any row this call wrote would break the
            // two-row assertion.
            new LogHelper(EnmuLogType.删除, "会员", op_objid, "Delete", EnumLogModule.会员管理).LogWrite();

            // Rows come back sorted by op_childproname, and "SetName" sorts before "SetPhone", so
            // 姓名 comes first.
            Assert.Equal(new string[] { "姓名|SetName|旺财|来福|7|张医生|修改|会员管理|会员|Save", "电话|SetPhone|123|456|7|张医生|修改|会员管理|会员|Save" }, ReadRows(op_objid));
        }

        private static List<string> ReadRows(string op_objid)
        {
            List<string> rows = new List<string>();
            // Uses the same variable and fallback as the MySqlDB constructor, so both reach the
            // same database.
            using (MySqlConnection connection = new MySqlConnection(Environment.GetEnvironmentVariable("PETHIS_DB") ?? "Server=localhost;Database=pethis;User ID=pethis;Password=pethis"))
            {
                connection.Open();
                // CONCAT_WS skips NULL columns, which would shift the joined fields. The op_time
                // condition drops rows whose time is empty or NULL, so each saved entry is
                // expected to carry a time.
                MySqlCommand command = new MySqlCommand("SELECT CONCAT_WS('|', op_childobj, op_childproname, original_value, new_value, user_id, user_name, op_type, op_module, op_obj, op_proname) FROM operate_log WHERE op_objid = @op_objid AND op_time <> '' ORDER BY op_childproname", connection);
                command.Parameters.AddWithValue("@op_objid", op_objid);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(reader.GetString(0));
                    }
                }
            }
            return rows;
        }
    }
}
