/*
 * Checks, without touching the database, what LogWriteEntity puts into logList: the login user,
 * the constructor arguments and each field's values. Sharing the GlobalClass collection keeps
 * xUnit from running these tests in parallel with LogWriteTests while both set the static login
 * fields.
 */
using PetHisBase.EntityClass;
using PetHisLog;
using Xunit;

namespace PetHisLog.Tests
{
    /// <summary>
    /// 记录变更
    /// </summary>
    [Collection("GlobalClass")]
    public class LogWriteEntityTests
    {
        [Fact]
        public void RecordsChangedFieldWithLoginUser()
        {
            GlobalClass.LoginID = "7";
            GlobalClass.LoginName = "张医生";
            LogHelper logHelper = new LogHelper(EnmuLogType.修改, "会员", "1001", "Save", EnumLogModule.会员管理);

            logHelper.LogWriteEntity("姓名", true, "SetName", "旺财", "来福");
            // With validation on, an unchanged value (123 to 123) is expected to add no entry, so
            // only the 姓名 change remains for Assert.Single.
            logHelper.LogWriteEntity("电话", true, "", "123", "123");

            LogEntity entity = Assert.Single(logHelper.logList);
            Assert.Equal(new string[] { "7", "张医生", "修改", "会员管理", "会员", "1001", "Save", "姓名", "SetName", "旺财", "来福" },
                new string[] { entity.user_id, entity.user_name, entity.op_type, entity.op_module, entity.op_obj, entity.op_objid, entity.op_proname, entity.op_childobj, entity.op_childproname, entity.original_value, entity.new_value });
        }

        [Fact]
        public void KeepsUnchangedFieldWhenNotValidatedAndUsesSystemUserWithoutLogin()
        {
            GlobalClass.LoginID = "7";
            // The expected user is "0" and "系统" even though LoginID is "7", so a missing login
            // name is expected to replace both id and name.
            GlobalClass.LoginName = null;
            LogHelper logHelper = new LogHelper(EnmuLogType.新增, "会员", "1001", "Save", EnumLogModule.会员管理);

            // With validation off, the unchanged field is still expected to be recorded.
            logHelper.LogWriteEntity("电话", false, "", "123", "123");

            LogEntity entity = Assert.Single(logHelper.logList);
            Assert.Equal(new string[] { "0", "系统", "123", "123" }, new string[] { entity.user_id, entity.user_name, entity.original_value, entity.new_value });
        }
    }
}
