<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<body>content1.aspx</body>
</html>
