/*
 * Lists the modules a log record can belong to; LogHelper stores the chosen member's name as
 * op_module.
 */
namespace PetHisLog
{
    /// <summary>
    /// 日志所属模块
    /// </summary>
    public enum EnumLogModule
    {
        系统登录 = 1,
        预约挂号 = 2,
        门诊住院 = 3,
        商品销售 = 4,
        结算收银 = 5,
        库存管理 = 6,
        会员管理 = 7,
        医院设置 = 8,
        其它 = 9
    }
}
