/*
 * Holds one operate_log row as plain string properties. LogHelper.LogWriteEntity fills it, and
 * LogHelper.LogWrite turns it into insert parameters. Every value is kept as text, including the
 * time and module: op_time holds DateTime.Now.ToString(), and op_module holds an enum member name.
 */
namespace PetHisLog
{
    public class LogEntity
    {
        /// <summary>
        /// Backing fields stay null until a setter assigns them.
        /// </summary>
        private string _user_id;
        private string _user_name;
        private string _op_time;
        private string _op_type;
        private string _op_module;
        private string _op_obj;
        private string _op_objid;
        private string _op_proname;
        private string _op_childobj;
        private string _op_childproname;
        private string _original_value;
        private string _new_value;

        /// <summary>
        /// "0" when no login name is set; otherwise the global login id.
        /// </summary>
        public string user_id
        {
            set { _user_id = value; }
            get { return _user_id; }
        }
        public string user_name
        {
            set { _user_name = value; }
            get { return _user_name; }
        }
        public string op_time
        {
            set { _op_time = value; }
            get { return _op_time; }
        }
        public string op_type
        {
            set { _op_type = value; }
            get { return _op_type; }
        }
        public string op_module
        {
            set { _op_module = value; }
            get { return _op_module; }
        }
        /// <summary>
        /// op_obj, op_objid and op_proname come from the LogHelper constructor and are the same for
        /// every entry one helper produces.
        /// </summary>
        public string op_obj
        {
            set { _op_obj = value; }
            get { return _op_obj; }
        }
        public string op_objid
        {
            set { _op_objid = value; }
            get { return _op_objid; }
        }
        public string op_proname
        {
            set { _op_proname = value; }
            get { return _op_proname; }
        }
        /// <summary>
        /// op_childobj, op_childproname, original_value and new_value differ per LogWriteEntity
        /// call.
        /// </summary>
        public string op_childobj
        {
            set { _op_childobj = value; }
            get { return _op_childobj; }
        }
        public string op_childproname
        {
            set { _op_childproname = value; }
            get { return _op_childproname; }
        }
        /// <summary>
        /// By default, LogWriteEntity skips a change whose original_value and new_value are equal,
        /// so a stored pair usually differs.
        /// </summary>
        public string original_value
        {
            set { _original_value = value; }
            get { return _original_value; }
        }
        public string new_value
        {
            set { _new_value = value; }
            get { return _new_value; }
        }

        private string _op_content;
        public string op_content
        {
            get { return _op_content; }
            set { _op_content = value; }
        }
    }
}
