#!/usr/bin/env bash
# Stand-in for a printer: a private print system (Debian's cupsd, run with its own settings in a
# folder, reached through a socket there) with one printer, FilePrinter, the default, whose
# backend (tofile, beside this script) writes each job to <folder>/printed.ps. Windows Forms under
# Mono prints through CUPS, so the program's print dialog lists FilePrinter and printing to it
# writes the page as PostScript into that file.
#   eval "$(bash stubs/cups/file-printer.sh start <folder>)"   exports CUPS_SERVER (the socket)
#                                                              and FILE_PRINTER_OUTPUT (the file)
#   bash stubs/cups/file-printer.sh stop <folder>
# Needs the Debian packages cups-daemon and cups-client, and root (the print system runs its
# backend as root when only root may run it).
set -eu
action="$1"
dir="$(mkdir -p "$2" && cd "$2" && pwd)"
here="$(cd "$(dirname "$0")" && pwd)"
if [ "$action" = stop ]; then
	if [ -f "$dir/cupsd.pid" ]; then
		pid="$(cat "$dir/cupsd.pid")"
		kill "$pid" 2>/dev/null || true
		# It writes its state on the way out; wait for it to end (5 s at most; an ended one
		# nobody has reaped yet shows as Z).
		for i in $(seq 50); do
			state="$(awk '{print $3}' "/proc/$pid/stat" 2>/dev/null || true)"
			[ -z "$state" ] || [ "$state" = Z ] && break
			sleep 0.1
		done
		rm -f "$dir/cupsd.pid"
	fi
	exit 0
fi
if ! command -v cupsd >/dev/null 2>&1 && [ ! -x /usr/sbin/cupsd ]; then
	echo "file-printer: no cupsd (apt-get install cups-daemon cups-client); no printer" >&2
	exit 0
fi
mkdir -p "$dir/bin/backend" "$dir/bin/daemon" "$dir/spool" "$dir/tmp"
install -m 700 "$here/tofile" "$dir/bin/backend/tofile"
ln -sf /usr/lib/cups/daemon/cups-exec "$dir/bin/daemon/cups-exec"
cat > "$dir/cupsd.conf" <<CONF
Listen $dir/cups.sock
Browsing Off
DefaultAuthType None
<Location />
  Order allow,deny
  Allow all
</Location>
<Policy default>
  <Limit All>
    Order deny,allow
  </Limit>
</Policy>
CONF
cat > "$dir/cups-files.conf" <<CONF
ServerBin $dir/bin
ServerRoot $dir
StateDir $dir
CacheDir $dir
RequestRoot $dir/spool
TempDir $dir/tmp
ErrorLog $dir/error_log
AccessLog $dir/access_log
PageLog $dir/page_log
User lp
Group lp
CONF
/usr/sbin/cupsd -f -c "$dir/cupsd.conf" -s "$dir/cups-files.conf" </dev/null >/dev/null 2>&1 &
echo $! > "$dir/cupsd.pid"
for i in $(seq 50); do [ -S "$dir/cups.sock" ] && break; sleep 0.1; done
CUPS_SERVER="$dir/cups.sock" lpadmin -p FilePrinter -E -v "tofile:$dir/printed.ps" >&2
CUPS_SERVER="$dir/cups.sock" lpadmin -d FilePrinter >&2
echo "export CUPS_SERVER='$dir/cups.sock' FILE_PRINTER_OUTPUT='$dir/printed.ps'"
