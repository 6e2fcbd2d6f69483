// Sample: the client's facts, the logged-in project and a property round trip.
console.log("Client:", cRM.AppTitle, "Version", cRM.ProductVersion, "Prozess", cRM.ProcessID);
var project = cRM.CurrentProject;
console.log("Projekt:", project.Name, "-", project.Title, "Benutzer:", project.CurrentUser);
project.SetGlobalProperty("Gruss", "Hallo aus " + project.Name);
console.log("Eigenschaft:", project.GetGlobalProperty("Gruss", "(keine)"));
