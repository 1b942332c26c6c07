/* Stand-in for the card terminal's library, Library\pwIngenico.dll, which exists for Windows only.
   It holds no terminal: of the commands that ZenleNex sends it answers FILEWRITE, reading the file
   that would be written to the device and replying with the port, the file's name and its size.
   Every reply is malloc'd (strdup), since the marshaller frees the string it is given. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

char *Ext_Ingenico_PwCustom(const char *param)
{
    char command[1024], path[2048], text[2600];
    char *port, *folder, *filename, *rest;
    FILE *file;
    long size;

    snprintf(command, sizeof command, "%s", param ? param : "");
    rest = command;
    if (strcmp(strsep(&rest, "|"), "FILEWRITE") != 0 || (port = strsep(&rest, "|")) == NULL
        || (folder = strsep(&rest, "|")) == NULL || (filename = rest) == NULL)
        return strdup("<ERRORMESSAGE>Unknown command</ERRORMESSAGE>");

    /* The folder comes in Windows form, ending in a backslash. */
    snprintf(path, sizeof path, "%s%s", folder, filename);
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';

    if ((file = fopen(path, "rb")) == NULL)
        return strdup("<ERRORMESSAGE>Cannot read the file</ERRORMESSAGE>");
    fseek(file, 0, SEEK_END);
    size = ftell(file);
    fclose(file);

    snprintf(text, sizeof text, "<FILEWRITE><PORT>%s</PORT><FILENAME>%s</FILENAME><SIZE>%ld</SIZE></FILEWRITE>",
             port, filename, size);
    return strdup(text);
}
