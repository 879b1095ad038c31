/*
 * Sets the login user from the first two arguments, records each following triple of field, old
 * value and new value against the object named by the third and fourth, then saves them.
 */
using PetHisBase.EntityClass;

namespace PetHisLog.Example
{
    /// <summary>
    /// 示例：用户id 用户名 操作对象 操作对象id [字段 旧值 新值]...
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            GlobalClass.LoginID = args[0];
            GlobalClass.LoginName = args[1];
            LogHelper logHelper = new LogHelper(EnmuLogType.修改, args[2], args[3], "Main", EnumLogModule.会员管理);
            // Only complete triples are read: with 9 arguments, i=4 passes (6<9) and i=7 stops
            // (9<9 fails), so the last two arguments are ignored.
            for (int i = 4; i + 2 < args.Length; i += 3)
            {
                logHelper.LogWriteEntity(args[i], true, "", args[i + 1], args[i + 2]);
            }
            logHelper.LogWrite();
        }
    }
}
