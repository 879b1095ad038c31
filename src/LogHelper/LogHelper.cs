/*
 * Buffers operation-log records for one operation and writes them to the operate_log table. The
 * constructor fixes the operation type, object, object id, method name and module that every
 * record shares. Each LogWriteEntity call queues one record for a changed field, stamped with the
 * current user and time. LogWrite then sends an INSERT for every queued record in a single
 * DB_ExecuteNonQueryTran call, so it must run after the LogWriteEntity calls. logList is not
 * cleared after writing, so a second LogWrite sends the same records again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Wonders.DBI;
using System.Data.Common;
using PetHisBase.EntityClass;

namespace PetHisLog
{
    public class LogHelper
    {
        /// <summary>
        /// Set once in the constructor and copied into every entity that LogWriteEntity builds, so
        /// all records from one helper share these values.
        /// </summary>
        private EnmuLogType logType;
        private string op_obj;
        private string op_objid;
        private EnumLogModule logModule;
        private string op_proname;

        /// <summary>
        /// Public, so callers can read or add entries directly; LogWrite reads every entry here but
        /// never removes any.
        /// </summary>
        public List<LogEntity> logList;

        /// <summary>
        /// 日志操作
        /// </summary>
        /// <param name="logType">操作类型</param>
        /// <param name="op_obj">操作对象</param>
        /// <param name="op_objid">操作对象id</param>
        /// <param name="op_proname">操作方法名</param>
        /// <param name="logModule">所属模块</param>
        public LogHelper(EnmuLogType logType, string op_obj, string op_objid, string op_proname, EnumLogModule logModule)
        {
            this.logType = logType;
            this.op_obj = op_obj;
            this.op_objid = op_objid;
            this.logModule = logModule;
            this.op_proname = op_proname;

            // Starts empty; LogWrite returns without touching the database until at least one
            // entry has been added.
            this.logList = new List<LogEntity>();
        }


        /// <summary>
        /// 保存日志
        /// </summary>
        public void LogWrite()
        {
            // Any exception, whether from building parameters or from executing, is caught and
            // discarded below, so callers get no signal that logging failed.
            try
            {
                if (logList.Count == 0)
                {
                    return;
                }

                // Each pair holds one INSERT statement and its twelve parameters; the whole list
                // goes to the database in one call.
                List<KeyValuePair<string, DbParameter[]>> list = new List<KeyValuePair<string, DbParameter[]>>();
                for (int i = 0; i < logList.Count; i++)
                {
                    LogEntity logEntity = logList[i];
                    // The SQL text is the same for every entry; only the parameter values differ.
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO operate_log(");
                    strSql.Append("op_childobj,op_childproname,original_value,new_value,user_id,user_name,op_time,op_type,op_module,op_obj,op_objid,op_proname");
                    strSql.Append(") VALUES (");
                    strSql.Append("?op_childobj,?op_childproname,?original_value,?new_value,?user_id,?user_name,?op_time,?op_type,?op_module,?op_obj,?op_objid,?op_proname");
                    strSql.Append(") ");

                    // Parameter names must match the ?-prefixed placeholders in the statement text
                    // exactly.
                    List<DbParameter> sqlParams = new List<DbParameter>();
                    sqlParams.Add(MySqlDB.CreateParameter("?op_childobj", logEntity.op_childobj, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?op_childproname", logEntity.op_childproname, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?original_value", logEntity.original_value, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?new_value", logEntity.new_value, System.Data.ParameterDirection.Input));

                    sqlParams.Add(MySqlDB.CreateParameter("?user_id", logEntity.user_id, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?user_name", logEntity.user_name, System.Data.ParameterDirection.Input));
                    // op_time is passed as the text made by DateTime.Now.ToString(), so its format
                    // follows the current culture.
                    sqlParams.Add(MySqlDB.CreateParameter("?op_time", logEntity.op_time, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?op_type", logEntity.op_type, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?op_module", logEntity.op_module, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?op_obj", logEntity.op_obj, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?op_objid", logEntity.op_objid, System.Data.ParameterDirection.Input));
                    sqlParams.Add(MySqlDB.CreateParameter("?op_proname", logEntity.op_proname, System.Data.ParameterDirection.Input));
                    KeyValuePair<string, DbParameter[]> pair = new KeyValuePair<string, DbParameter[]>(strSql.ToString(), sqlParams.ToArray());
                    list.Add(pair);
                }

                MySqlDB sqlOp = new MySqlDB();
                // On a failed result the method just returns, and logList keeps its entries.
                if (sqlOp.DB_ExecuteNonQueryTran(list).IsFailed)
                {
                    return;
                }
            }
            catch
            {

            }
        }

        #region 新增
        /// <summary>
        /// Queues one entry without writing it. With isValidateEqual true (the default), equal old
        /// and new values are skipped: ("price", true, "", "10", "10") adds nothing. Because both
        /// values default to "", a call that passes only op_childobj adds nothing unless
        /// isValidateEqual is false.
        /// </summary>
        public void LogWriteEntity(string op_childobj, bool isValidateEqual = true, string op_childproname = "", string original_value = "", string new_value = "")
        {
            if (isValidateEqual && original_value == new_value)
            {
                return;
            }

            try
            {
                LogEntity entity = new LogEntity();
                // With no login name (null or empty), the entry is credited to user id "0" named
                // 系统; otherwise the global login id and name are used.
                if (String.IsNullOrEmpty(GlobalClass.LoginName))
                {
                    entity.user_id = "0";
                    entity.user_name = "系统";
                }
                else
                {
                    entity.user_id = GlobalClass.LoginID;
                    entity.user_name = GlobalClass.LoginName;
                }

                // Local time as culture-dependent text, not a DateTime value.
                entity.op_time = DateTime.Now.ToString();
                entity.op_type = logType.ToString();
                // Enum ToString gives the member name, e.g. 库存管理 for module 6, not the number.
                entity.op_module = logModule.ToString();
                entity.op_obj = op_obj;
                entity.op_objid = op_objid;
                entity.op_proname = op_proname;
                entity.op_childproname = op_childproname;
                entity.op_childobj = op_childobj;
                entity.original_value = original_value;
                entity.new_value = new_value;

                // Only appended here; nothing reaches the database until LogWrite runs.
                logList.Add(entity);
            }
            catch
            {

            }
        }
        #endregion
    }
}
