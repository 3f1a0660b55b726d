<%@ Page Language="C#" Inherits="Alvemex.Platform.RestApi.Sdk.Example.Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Example learning tool</title>
</head>
<body>
    <h1>Example learning tool</h1>
    <dl>
        <dt>User</dt>
        <dd><%: UserInfo.FirstName %> <%: UserInfo.LastName %> (<%: UserInfo.Role %>)</dd>
        <dt>Permissions</dt>
        <dd><%: Permissions %></dd>
        <dt>Learning object</dt>
        <dd><%: LearningObjectId %>, instance <%: LearningObjectInstanceId %></dd>
        <dt>Schools</dt>
        <% foreach (var school in UserInfo.Schools) { %>
        <dd>School <%: school.SchoolId %>, legal id <%: school.LegalId %></dd>
        <% } %>
    </dl>
</body>
</html>
