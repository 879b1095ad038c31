-- 操作日志表，列与 LogHelper.LogWrite 的 INSERT 一致
CREATE TABLE IF NOT EXISTS operate_log (
  op_childobj VARCHAR(255),
  op_childproname VARCHAR(255),
  original_value TEXT,
  new_value TEXT,
  user_id VARCHAR(64),
  user_name VARCHAR(64),
  op_time VARCHAR(64),
  op_type VARCHAR(64),
  op_module VARCHAR(64),
  op_obj VARCHAR(255),
  op_objid VARCHAR(255),
  op_proname VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;
