/*
 * Declares the learning object REST API as a WCF service contract. Each operation pairs an HTTP
 * verb with a UriTemplate, and each {name} variable binds to the parameter of the same name. Any
 * parameter the template does not name is carried in the message body. Most operations are scoped
 * to one learning object instance, with both ids in the path, while a few act for the current user
 * or a customer. Ids are strings because WCF requires path variables to be strings, and most lists
 * of ids travel as one query-string value.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
    [ServiceContract]
    public interface ILearningObjectService
    {
        /// <summary>
        /// The PUT below uses the same template, so one URL reads the instance or writes it
        /// depending on the verb.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}")]
        LearningObjectInstance GetLearningObjectInstance(string learningObjectId, string instanceId);

        /// <summary>
        /// instance is the request body because the template names every other parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}")]
        void UpdateLearningObjectInstance(LearningObjectInstance instance, string learningObjectId, string instanceId);

        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/PossibleAssessments")]
        Assessments GetPossibleAssessments(string learningObjectId, string instanceId);

        /// <summary>
        /// Settings scoped to the instance. GetUnsecureCustomerSettings below needs only a customer
        /// id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/CustomerSettings")]
        CustomerSettings GetCustomerSettings(string learningObjectId, string instanceId);

        /// <summary>
        /// The only operation addressed by customer id instead of by learning object and instance.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "customers/{customerId}/UnsecureCustomerSettings")]
        UnsecureCustomerSettings GetUnsecureCustomerSettings(string customerId);
        
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/AssessmentItems")]
        AssessmentItems GetAssessmentItems(string learningObjectId, string instanceId);

        
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/PossibleAssessmentStatuses")]
        AssessmentStatuses GetPossibleAssessmentStatuses(string learningObjectId, string instanceId);

        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/AssessmentStatusItems")]
        AssessmentStatusItems GetAssessmentStatusItems(string learningObjectId, string instanceId);

        /// <summary>
        /// The report travels in the body. The path names the user, and the GET further down shares
        /// this template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Reports/{userId}")]
        void UpdateLearningObjectInstanceUserReport(LearningObjectInstanceUserReport learningObjectInstanceUserReport,
            string learningObjectId, string instanceId, string userId);

        /// <summary>
        /// notifyCollaboratorsAboutAnswerSubmission is a path segment, so it arrives as text rather
        /// than a bool, like every other template variable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Collaborations/{collaborationId}/NotifyCollaboratorsAboutAnswerSubmission/{notifyCollaboratorsAboutAnswerSubmission}/Report")]
        void UpdateLearningObjectInstanceUserReportForCollaboration(LearningObjectInstanceUserReport learningObjectInstanceUserReport,
            string learningObjectId, string instanceId, string collaborationId, string notifyCollaboratorsAboutAnswerSubmission);


        /// <summary>
        /// Takes a single comment rather than a whole report. The collaboration variant below
        /// addresses the log by collaboration id instead of user id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Reports/{userId}/CommentLog")]
        void UpdateLearningObjectInstanceUserReportCommentLog(
            LearningObjectInstanceUserReportComment reportComment, string learningObjectId, string instanceId,
            string userId);

        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Collaborations/{collaborationId}/Report/CommentLog")]
        void UpdateLearningObjectInstanceUserReportCommentLogForCollaboration(
            LearningObjectInstanceUserReportComment reportComment, string learningObjectId, string instanceId,
            string collaborationId);

        /// <summary>
        /// A POST to the bare Reports path carries many reports in one body, while the PUT on
        /// Reports/{userId} carries one. The same path also serves the GET with userIds and the
        /// DELETE below, told apart by verb.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Reports")]
        void UpdateLearningObjectInstanceUserReports(
            LearningObjectInstanceUserReports learningObjectInstanceUserReports, string learningObjectId, string instanceId);
        
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Reports/{userId}")]
        LearningObjectInstanceUserReport GetLearningObjectInstanceUserReport(string learningObjectId, string instanceId, string userId);

        /// <summary>
        /// userIds limits the set of reports walked. Which report counts as first, or comes next
        /// after currentUserId, is decided by the service.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/FirstReport?userIds={userIds}")]
        LearningObjectInstanceUserReport GetFirstLearningObjectInstanceUserReport(string learningObjectId, string instanceId, string userIds);

        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/NextReport/{currentUserId}?userIds={userIds}")]
        LearningObjectInstanceUserReport GetNextLearningObjectInstanceUserReport(string learningObjectId, string instanceId, string currentUserId, string userIds);

        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Reports?userIds={userIds}")]
        LearningObjectInstanceUserReports GetLearningObjectInstanceUserReports(string learningObjectId, string instanceId, string userIds);

        /// <summary>
        /// This literal path has the same shape as Reports/{userId}. WCF template matching prefers
        /// the literal segment, so a GET of Reports/count reaches this operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Reports/count")]
        int GetLearningObjectInstanceUserReportsCount(string learningObjectId, string instanceId);

        /// <summary>
        /// Both filters are query strings, and the count operation below takes the same two
        /// filters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Users?userIds={userIds}&includeTeachers={includeTeachers}")]
        LearningObjectInstanceUsers GetLearningObjectInstanceUsers(string learningObjectId, string instanceId, string userIds, string includeTeachers);


        [OperationContract]
        [WebInvoke(Method = "GET",
             UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Users/count?userIds={userIds}&includeTeachers={includeTeachers}")]
        int GetLearningObjectInstanceUsersCount(string learningObjectId, string instanceId, string userIds, string includeTeachers);

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/SharingStatus")]
        LearningObjectInstanceSharingStatus GetLearningObjectInstanceSharingStatus(string learningObjectId, string instanceId);

        /// <summary>
        /// The notification is the whole body. The variant below adds explicit receivers and a
        /// sender.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Notification")]
        void SendNotification(Notification notification, string learningObjectId, string instanceId);

        /// <summary>
        /// Wrapped body style is needed because three parameters go in the body (notification,
        /// receiverUserIds and senderUserId), and a bare body can carry only one. Each is wrapped
        /// in an element named after its parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/NotificationToUsers", BodyStyle = WebMessageBodyStyle.Wrapped)]
        void SendNotificationToUsers(Notification notification, string learningObjectId, string instanceId, int[] receiverUserIds, int senderUserId);

        /// <summary>
        /// Sends no body, so the path ids are the entire request. The collaboration variant below
        /// does the same for one collaboration.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Updated")]
        void SetUpdated(string learningObjectId, string instanceId);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/collaborations/{collaborationId}/Updated")]
        void SetCollaborationAnswerUpdated(string learningObjectId, string instanceId, string collaborationId);

        /// <summary>
        /// The current-user operations have no path variables. Their result depends on who calls,
        /// not on the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "AppLicensesForCurrentUser")]
        AppLicenses GetAppLicensesForCurrentUser();

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Organizations")]
        Organizations GetOrganisationsForLearningObjectInstance(string learningObjectId, string instanceId);

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "OrganizationsForCurrentUser")]
        Organizations GetOrganisationsForCurrentUser();

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "SiteForCurrentUser")]
        Site GetSiteForCurrentUser();

        /// <summary>
        /// Unlike the other templates this one starts with a slash. level is a free-form query
        /// string, and the result is a plain list of strings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "/WhiteListExceptions?level={level}")]
        List<string> GetWhiteListExceptions(string level);

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "OrganizationRolesForCurrentUser")]
        OrganizationRoles GetOrganisationRolesForCurrentUser();

        /// <summary>
        /// collaborationIds carries several ids in a single query value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/collaborations/participants?collaborationIds={collaborationIds}")]
        CollaborationParticipants GetLearningObjectInstanceCollaborationsParticipants(string learningObjectId, string instanceId, string collaborationIds);

        /// <summary>
        /// A DELETE with its id list in the message body, because List&lt;int&gt; is the one
        /// parameter the template leaves unnamed.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Collaborations/Reports")]
        void DeleteLearningObjectInstanceUserReportsForCollaborations(List<int> collaborationIds, string learningObjectId, string instanceId);

        /// <summary>
        /// Same body pattern keyed by user ids. It shares the Reports path with the GET and POST
        /// above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Reports")]
        void DeleteLearningObjectInstanceUserReports(List<int> userIds, string learningObjectId, string instanceId);

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/RubricCriteria")]
        RubricCriteriaCollection GetRubricCriteria(string learningObjectId, string instanceId);

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/LearningObjectives")]
        LearningObjectiveCollection GetLearningObjectives(string learningObjectId, string instanceId);

        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/LearningObjectiveReportSettings?assessUserId={assessUserId}")]
        LearningObjectiveReportSettings GetLearningObjectiveReportSettings(string learningObjectId, string instanceId, string assessUserId);
        
        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/LearningObjectiveUserAssessments?userId={userId}")]
        LearningObjectiveAssessmentCollection GetLearningObjectiveUserAssessments(string learningObjectId, string instanceId, string userId);


        /// <summary>
        /// One assessment collection in the body is applied to every user in userIds. The next two
        /// operations apply it to a single collaboration by path id, or to several collaborations
        /// through collaborationIds.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/LearningObjectiveUserAssessments?userIds={userIds}")]
        void UpdateLearningObjectiveUserAssessments(string learningObjectId, string instanceId, string userIds,
            LearningObjectiveAssessmentCollection assessments);

        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/LearningObjectiveCollaborationAssessments/{collaborationId}")]
        void UpdateLearningObjectiveCollaborationAssessments(string learningObjectId, string instanceId, string collaborationId,
            LearningObjectiveAssessmentCollection assessments);

        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/LearningObjectiveCollaborationsAssessments?collaborationIds={collaborationIds}")]
        void UpdateLearningObjectiveCollaborationsAssessments(string learningObjectId, string instanceId, string collaborationIds,
            LearningObjectiveAssessmentCollection assessments);


        /// <summary>
        /// One report body is applied to every collaboration listed in the query. The
        /// single-collaboration PUT above instead carries its id and notify flag in the path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/Collaborations/Reports?collaborationIds={collaborationIds}")]
        void UpdateLearningObjectInstanceUserReportForCollaborations(LearningObjectInstanceUserReport learningObjectInstanceUserReport,
            string learningObjectId, string instanceId, string collaborationIds);




        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/PluginsList")]
        PluginCollection GetPlugins(string learningObjectId, string instanceId);

        /// <summary>
        /// Takes the chosen plugin ids as one query string and returns their authorizations as a
        /// collection.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/PluginsAuth?pluginIds={pluginIds}")]
        PluginAuthorizationCollection GetPluginsAuthorization(string learningObjectId, string instanceId,
            string pluginIds);

        /// <summary>
        /// Unlike every other PUT here, this one returns a value, a dictionary from int to int.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
            UriTemplate = "learningObjects/{learningObjectId}/instances/{instanceId}/ChangeGroupCollaborationToIndividual/{collaborationId}")]
        Dictionary<int, int> ChangeGroupCollaborationToIndividual(string learningObjectId, string instanceId,
            string collaborationId);
    }
}
