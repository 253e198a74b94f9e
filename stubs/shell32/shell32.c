/*
 * Stand-in for the Windows shell's SHGetFolderPath (shell32.dll), which CommonLibrary calls
 * through DllImport. Built by the library's build into shell32.dll beside its output, where Mono
 * loads it. Only CSIDL_COMMON_DOCUMENTS is known: the all-users Documents folder of Windows is
 * %PUBLIC%\Documents, so it writes $PUBLIC/Documents. The string is marshalled as ANSI, which is
 * UTF-8 under Mono, into a buffer of MAX_PATH characters.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CSIDL_COMMON_DOCUMENTS 0x2e
#define MAX_PATH 260
#define S_OK 0
#define E_FAIL ((int)0x80004005)

int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, unsigned int dwFlags, char *pszPath)
{
    const char *publicFolder = getenv("PUBLIC");

    if (nFolder != CSIDL_COMMON_DOCUMENTS || publicFolder == NULL || pszPath == NULL)
        return E_FAIL;
    if (strlen(publicFolder) + sizeof "/Documents" > MAX_PATH)
        return E_FAIL;

    sprintf(pszPath, "%s/Documents", publicFolder);
    return S_OK;
}
