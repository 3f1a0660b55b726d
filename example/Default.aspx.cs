namespace Alvemex.Platform.RestApi.Sdk.Example
{
    using System;
    using System.Web.UI;
    using Alvemex.Platform.RestApi.Sdk.Common;
    using Alvemex.Platform.RestApi.Sdk.Common.Entities;
    using Alvemex.Platform.RestApi.Sdk.LearningToolApp;

    /// <summary>
    /// The page that the platform launches: starts the tool session and shows what the SDK got from the launch and the platform.
    /// </summary>
    public class Default : Page
    {
        protected UserInfo UserInfo { get; private set; }

        protected LearningObjectInstancePermissions Permissions { get; private set; }

        protected int LearningObjectId { get; private set; }

        protected int LearningObjectInstanceId { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            CommunicationHelper.InitApiSession(this, new DefaultSettings());

            UserInfo = CommunicationHelper.GetUserInfo(this);
            Permissions = CommunicationHelper.GetPermissions(this);
            LearningObjectId = CommunicationHelper.GetLearningObjectId(this);
            LearningObjectInstanceId = CommunicationHelper.GetLearningObjectInstanceId(this);
        }
    }
}
