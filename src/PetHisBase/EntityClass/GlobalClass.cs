namespace PetHisBase.EntityClass
{
    /// <summary>
    /// 全局信息（由登录设置）
    /// </summary>
    public static class GlobalClass
    {
        /// <summary>
        /// 登录用户id
        /// </summary>
        public static string LoginID;

        /// <summary>
        /// 登录用户名
        /// </summary>
        public static string LoginName;
    }
}
