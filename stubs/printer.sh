#!/bin/sh
# Starts CUPS with a cups-pdf printer "PDF" as the default printer, so that the program's
# previews and prints work (Mono's printing asks CUPS for the default printer).
# Needs the Debian packages cups and printer-driver-cups-pdf (apt-get install cups cups-pdf).
# Prints land as PDF files in ~/PDF of the user who printed (/root/PDF for root; cups-pdf's
# "Out ${HOME}/PDF" in /etc/cups/cups-pdf.conf), one file per print (Title-job_N.pdf).
# Safe to run again: it starts only what is not running and adds the printer only once.
# Usage: sh stubs/printer.sh
set -e

for c in cupsd lpstat lpadmin cupsenable cupsaccept; do
	command -v $c >/dev/null 2>&1 || PATH="$PATH:/usr/sbin:/sbin"
done
command -v cupsd >/dev/null 2>&1 || { echo "printer.sh: cupsd not found (apt-get install cups cups-pdf)" >&2; exit 1; }

# Scheduler
if ! timeout 5 lpstat -r 2>/dev/null | grep -q "is running"; then
	mkdir -p /run/cups /var/spool/cups /var/log/cups
	cupsd
	i=0
	until timeout 5 lpstat -r 2>/dev/null | grep -q "is running"; do
		i=$((i + 1))
		if [ $i -ge 30 ]; then echo "printer.sh: cupsd did not start" >&2; exit 1; fi
		sleep 0.5
	done
fi

# Each print gets its own file (name-job_N.pdf): Mono gives every job the same title.
CONF=/etc/cups/cups-pdf.conf
if [ -f "$CONF" ] && ! grep -q "^Label" "$CONF"; then echo "Label 2" >> "$CONF"; fi

# PDF printer
if ! timeout 10 lpstat -p PDF >/dev/null 2>&1; then
	PPD=$(ls /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd /usr/share/ppd/cups-pdf/*.ppd 2>/dev/null | head -n 1)
	if [ -z "$PPD" ]; then echo "printer.sh: cups-pdf not found (apt-get install cups-pdf)" >&2; exit 1; fi
	timeout 30 lpadmin -p PDF -v cups-pdf:/ -P "$PPD" -E
fi
timeout 10 cupsenable PDF
timeout 10 cupsaccept PDF
timeout 10 lpadmin -d PDF
mkdir -p "${HOME:-/root}/PDF"
echo "printer.sh: default printer PDF; prints land in ${HOME:-/root}/PDF"
