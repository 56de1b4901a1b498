/*
 * Stand-in for the Windows comdlg32.dll function that the controls of 004 call, GetSaveFileName
 * (the backup form's "..." buttons, through FileDialog_ReadOnly), for running under Mono on Linux
 * (Mono loads this library for "comdlg32.dll" through the <dllmap> of GraphicControls.dll.config).
 * As the Windows dialog does, it lets the user pick a folder and a file name, modal in the calling
 * thread, and writes the chosen path, a Windows path (its folders parted by backslashes), into the
 * caller's buffer (lpstrFile, nMaxFile characters with the closing null) with the offsets of its
 * name and extension (nFileOffset, nFileExtension); it returns 0 when the user cancels, or when
 * the path does not fit. The dialog is the save dialog
 * of Mono's own Windows Forms, reached through Mono's embedding API (the calling process is Mono):
 * with the caller's title, filter ("name\0pattern\0...\0"), filter index, initial folder and
 * file name. The hook procedure (lpfnHook) is not called: it subclasses the windows of the
 * Windows dialog, which this dialog does not have.
 */
#include <stddef.h>

typedef unsigned short WCHAR;

/* OPENFILENAMEW */
typedef struct {
	unsigned lStructSize;
	void *hwndOwner, *hInstance;
	const WCHAR *lpstrFilter;
	WCHAR *lpstrCustomFilter;
	unsigned nMaxCustFilter, nFilterIndex;
	WCHAR *lpstrFile;
	unsigned nMaxFile;
	WCHAR *lpstrFileTitle;
	unsigned nMaxFileTitle;
	const WCHAR *lpstrInitialDir, *lpstrTitle;
	unsigned Flags;
	unsigned short nFileOffset, nFileExtension;
	const WCHAR *lpstrDefExt;
	long lCustData;
	void *lpfnHook;
	const WCHAR *lpTemplateName;
	void *pvReserved;
	unsigned dwReserved, FlagsEx;
} OPENFILENAMEW;

/* Mono's embedding API, exported by the mono program that loads this library. */
extern void *mono_domain_get(void);
extern void *mono_image_loaded(const char *name);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern void *mono_object_new(void *domain, void *klass);
extern void mono_runtime_object_init(void *obj);
extern void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
extern void *mono_object_unbox(void *obj);
extern void *mono_string_from_utf16(const WCHAR *text);
extern WCHAR *mono_string_chars(void *text);
extern int mono_string_length(void *text);

/* Calls a method of FileDialog (or of CommonDialog, its base) on the dialog; NULL on an exception. */
static void *call(void *dialog, const char *klass, const char *method, void *arg, int *failed)
{
	void *exc = NULL, *args[1] = { arg };
	void *m = mono_class_get_method_from_name(mono_class_from_name(mono_image_loaded("System.Windows.Forms"), "System.Windows.Forms", klass), method, arg ? 1 : 0);
	void *result = m ? mono_runtime_invoke(m, dialog, args, &exc) : NULL;
	if (!m || exc)
		*failed = 1;
	return result;
}

/* Sets a text property of the dialog; with is_path, a Windows path, whose backslashes become slashes. */
static void set_text(void *dialog, const char *property, const WCHAR *text, int is_path, int *failed)
{
	WCHAR copy[4096];
	size_t n = 0;

	if (!text)
		return;
	for (; text[n] && n < sizeof copy / sizeof *copy - 1; n++)
		copy[n] = is_path && text[n] == '\\' ? '/' : text[n];
	copy[n] = 0;
	call(dialog, "FileDialog", property, mono_string_from_utf16(copy), failed);
}

int GetSaveFileName(OPENFILENAMEW *ofn)
{
	int failed = 0, index = ofn->nFilterIndex > 0 ? (int)ofn->nFilterIndex : 1;
	WCHAR filter[4096];
	size_t n = 0;
	void *image = mono_image_loaded("System.Windows.Forms");
	void *dialog;

	if (!image)
		return 0;
	dialog = mono_object_new(mono_domain_get(), mono_class_from_name(image, "System.Windows.Forms", "SaveFileDialog"));
	mono_runtime_object_init(dialog);

	/* "name\0pattern\0name\0pattern\0\0" becomes "name|pattern|name|pattern". */
	for (const WCHAR *p = ofn->lpstrFilter; p && *p && n < sizeof filter / sizeof *filter - 1; p++) {
		filter[n++] = *p;
		if (!p[1]) {
			p++;
			filter[n++] = '|';
		}
	}
	filter[n ? n - 1 : 0] = 0;
	set_text(dialog, "set_Title", ofn->lpstrTitle, 0, &failed);
	set_text(dialog, "set_Filter", filter, 0, &failed);
	call(dialog, "FileDialog", "set_FilterIndex", &index, &failed);
	set_text(dialog, "set_InitialDirectory", ofn->lpstrInitialDir, 1, &failed);
	set_text(dialog, "set_FileName", ofn->lpstrFile, 1, &failed);
	void *result = call(dialog, "CommonDialog", "ShowDialog", NULL, &failed);
	if (failed || *(int *)mono_object_unbox(result) != 1)	/* DialogResult.OK */
		return 0;

	void *chosen = call(dialog, "FileDialog", "get_FileName", NULL, &failed);
	int length = chosen ? mono_string_length(chosen) : 0;
	if (failed || length == 0 || length >= (int)ofn->nMaxFile)
		return 0;
	WCHAR *path = mono_string_chars(chosen);
	ofn->nFileOffset = ofn->nFileExtension = 0;
	for (int i = 0; i < length; i++) {
		ofn->lpstrFile[i] = path[i] == '/' ? '\\' : path[i];
		if (path[i] == '/')
			ofn->nFileOffset = i + 1, ofn->nFileExtension = 0;
		else if (path[i] == '.')
			ofn->nFileExtension = i + 1;
	}
	ofn->lpstrFile[length] = 0;
	return 1;
}
