namespace PLUGIN_SURVEY_WPF.DialogManagement
{
    /// <summary>
    /// Undefined is the first member, so it is the default value of an unset field.
    /// </summary>
    public enum DialogResultState
    {
        Undefined,
        Ok,
        Cancel
    }

    public enum DialogCloseBehavior
    {
        /// <summary>
        ///如果点击了Cancel/OK之类的按钮, 那么将会创建一个事件, 该dialog将关闭
        /// </summary>
        AutoCloseOnButtonClick,

        /// <summary>
        /// You MUST call CloseDialog method yourself 
        /// </summary>
        ExplicitClose
    }
}
